/*
 * Manages a pratha plate that is filled in steps and then served. placeItem and placeKabab put the
 * cooked main item and the kabab on it, adAdOn2 and adAdOn3 add the extras, and each path ends in
 * scalePlate, which re-layers the items, bounces the plate and recomputes the combo id and price
 * from orderNames. canAdOnAdded and canAd_AdOnOf3 gate the extras on the flags those steps set. A
 * click hands a filled plate to plateManager, while two quick taps send it to the trash; both end
 * in onServingAction, which clears every flag, list and child so the plate can take a new order.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PrathaPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;                                                         // is adOn2 is added? It is variable for checking is customer can order adOn2 or not.
    /// <summary>
    /// Set by placeKabab and cleared in onServingAction; both add-on checks require it, so extras
    /// can only go on after the kabab.
    /// </summary>
    public bool isKababPlaced;
    bool isServed;


    public override void upgradeItems()                  // For else all other things lockOfPlate is set to not active.and its plate will be unlocked
    {
        // The unlock flag is stored under the constant key followed by unlockedNumber, so plate 2
        // reads that key plus "2"; only a stored 1 unlocks it, and the default 0 leaves the plate,
        // its parent and its lock as they are.
        if (PlayerPrefs.GetInt(GameConstants.unlockPrathaPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }


    public override void OnPointerClick(PointerEventData eventData)                 // When clicked on plate and conditions are true
    {
        // Clicks do nothing until a main item sits on the plate and isClickable is set.
        if (isMainItemPlaced && isClickable)
        {
            // When the pratha plate tutorial flag is 1, the click also turns the tutorial off
            // before serving.
            if (PlayerPrefs.GetInt(GameConstants.prathaPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            plateManager.clickedOnPlate(gameObject);
            isServed = true;
        }
    }

    void Start()
    {

    }

    public override void placeItem(GameObject item)                                            // placing item according to the order of customer and their conditions.
    {
        
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1_2");
        item.GetComponent<CookingItem>().doFreeStove();
        // The plate's own nameOfItem goes into orderNames here, and scalePlate then adds the
        // item's name, so one placement adds two entries before the combo id is looked up.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        item.transform.position = positionOfItems.position;
        // With raycasts off, the item no longer catches taps once it is on the plate.
        item.GetComponent<Image>().raycastTarget = false;
        // The plated look comes from the item's first child image, which takes
        // plateCookingItemImage and then its native size.
        item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(item);

    }


    public void placeKabab(GameObject item)                                             // place kabab on the plate
    {
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1_2");
        isKababPlaced = true;
        item.transform.position = positionOfItems.position;
        item.transform.GetChild(0).position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        // Unlike placeItem, the kabab's own image takes the plate sprite, while its first child is
        // only moved and resized.
        item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.GetComponent<CookingItem>().doFreeStove();
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(item);
    }


    private void scalePlate(GameObject itemForName)                                          // bouncing plate and for setting it up according to the hierarchy
    {
        SoundManager._instance.placePlateSound(0.3f);
        // Every placement path ends here: the item's name is appended, the children are
        // re-layered, the plate bounces, and the id and price are updated.
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // UI children draw in sibling order, so AdOn2_3 pieces go last to draw on top, and Kabab
        // and AdOn4_3 pieces go to index 1, just after the first child.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {

            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn2_3>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsLastSibling();
            }

            if (parentOfItems.transform.GetChild(i).GetComponent<Kabab>() != null)
            {
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            }

            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn4_3>() != null)
            {
                parentOfItems.transform.GetChild(i).SetSiblingIndex(1);
            }
        }

        // Squash-and-stretch bounce: 1.3 by 0.8, back to 1, stretch to 1.2, back, 1.1, back; the
        // six steps take 0.1+0.1+0.05+0.05+0.02+0.02 = 0.34 s. The lines after it run at once, not
        // when the bounce ends.
        parentOfItems.transform.DOScale(new Vector3(1.3f, 0.8f, 1), 0.1f).OnComplete(() =>
        {
            parentOfItems.transform.DOScale(new Vector3(1, 1, 1), 0.1f).OnComplete(() =>
            {
                parentOfItems.transform.DOScale(new Vector3(1, 1.2f, 1), 0.05f).OnComplete(() =>
                {
                    parentOfItems.transform.DOScale(new Vector3(1, 1, 1), 0.05f).OnComplete(() =>
                    {
                        parentOfItems.transform.DOScale(new Vector3(1, 1.1f, 1), 0.02f).OnComplete(() =>
                        {
                            parentOfItems.transform.DOScale(Vector3.one, 0.02f);
                        });
                    });
                });
            });
        });
        // The id is looked up from the whole orderNames list each time, so it matches the current
        // combo after every addition.
        idOfProduct = ProductsGame.instance.prathaComboId(orderNames);
        // Prices add up per item: a main item worth 20 and then a kabab worth 15 leave
        // priceOfItems at 35, which also becomes the serving price.
        priceOfItems = priceOfItems + itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoItem();
    }

    public bool canAdOnAdded()                              // Adding adOn1(namely: Khofta,Aloo_Bonda,Raj_Kachori)
    {
        // For example, with the main item and kabab placed, no adOn2 and the plate not sent, this
        // returns true; after adAdOn2 it returns false.
        if (!isAdOn2Added && isMainItemPlaced && isKababPlaced && !isSentToCustomer)
        {
            return true;
        }
        else
            return false;
    }


    public bool canAd_AdOnOf3()                              // Adding adOn2(namely: Khofta,Aloo_Bonda,Raj_Kachori)
    {
        // Same gate as canAdOnAdded but keyed on isAdOn3Added, so each kind of extra goes on at
        // most once per plate.
        if (isMainItemPlaced && !isAdOn3Added && isKababPlaced && !isSentToCustomer)
        {
            return true;
        }
        else
            return false;
    }

    public void adAdOn2(GameObject adOn2)                          // add object with variable named adOn2.
    {
        isAdOn2Added = true;
        commonThings(adOn2);
    }

    public void adAdOn3(GameObject adOn3)                          //add object with variable named adOn3.
    {
        isAdOn3Added = true;
        commonThings(adOn3);
    }

    void commonThings(GameObject item)                        //common things is position,hierarchy and scale.
    {
        SoundManager._instance.itemTapSound(0.3f);
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    public override void increaseDoubleTapCounter()                                       // for checking if customer press more than 2 times on the plate,it goes to the dustbin.
    {
        // Taps are counted within a 0.5 s window. The first tap sets doubleTap to 1 and starts the
        // reset coroutine. A second tap before that coroutine fires makes it 2 and sends the plate
        // to the trash; otherwise the counter drops back to 0.
        doubleTap++;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(0.3f);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                onServingAction();
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                doubleTap = 0;
            });
        }
        // Any running reset is stopped before a new one starts, so the 0.5 s window runs from the
        // latest tap; the active check matters because Unity will not start a coroutine on an
        // inactive object.
        stopDoubleTapCoroutine();
        if (gameObject.activeSelf)
        {
            doubleTapCoroutine = StartCoroutine(startDoubleTapCoroutine());
        }
    }

    public override void stopDoubleTapCoroutine()                                 // if plate has been served,stop co-routine.
    {
        if (doubleTapCoroutine != null)
        {
            StopCoroutine(doubleTapCoroutine);
        }
    }

    IEnumerator startDoubleTapCoroutine()                                        // restart the co-routine
    {
        yield return new WaitForSeconds(0.5f);
        doubleTap = 0;
    }

    public override void onServingAction()                                        //set all bool to false,remove all child gameobject from parent,position is set to original 
    {
        if (doubleTapCoroutine != null)
        {
            stopDoubleTapCoroutine();
        }
        // Every per-order value goes back to empty here, so the same plate object can take the
        // next order.
        priceOfItems = 0;
        gameObject.SetActive(false);
        transform.position = originalPosition.position;
        isAdOn2Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        isKababPlaced = false;
        isSentToCustomer = false;
        orderNames.Clear();
        // Destroy takes effect at the end of the frame, so childCount stays fixed while the loop
        // visits each child.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }

        // The plate was hidden above; this tween acts as a 0.3 s delay before the plate reappears
        // at its original position and takes taps again.
        transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void serveAutoItem()                                      // If it is ordering item after certain time.
    {
        base.serveAutoItem();
    }

    public override void autoServePowerUpisActive()                          //if in power up of waiting time,adon of 2 and 3 are in wait,so activating the co-routine of making order.
    {
        base.autoServePowerUpisActive();
    }


    IEnumerator WentToTrash()                                              // Auto deactivate after going to trash.
    {
        // After 20 s, a plate that was never clicked for serving flies to the trash and is reset,
        // just as on a double tap.
        yield return new WaitForSeconds(20f);
        if (!isServed)
        {
            SoundManager._instance.trashSound(0.3f);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
         {
             plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
             onServingAction();
             doubleTap = 0;
         });
        }
    }
}
