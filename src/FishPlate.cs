/*
 * A fish plate that collects a cooked fish and up to two add-ons, tracking their names and total
 * price for order matching. placeItem puts the fish on the plate and frees its stove. scalePlate
 * then records the item's name, adds its price, recomputes idOfProduct through
 * ProductsGame.fishComboId, plays a squash tween and calls serveAutoItem. Add-ons pass through
 * adAdOn2 and adAdOn3 into commonThings. Two taps within 0.5 s send the plate to the trash, and
 * onServingAction clears all state, destroys the placed items and re-enables the plate after 0.3
 * s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class FishPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;
    public Sprite plateImage;
    public UnityEngine.UI.Image defaultPlate;

    public FishPlate()
    {

    }

    public override void upgradeItems()
    {
        // The key is unlockFishPlates with unlockedNumber appended. A saved 1 unlocks the plate,
        // shows its parent and hides the lock.
        if (PlayerPrefs.GetInt(GameConstants.unlockFishPlates + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);

        }
    }

    public void changeImageToLongPlate()
    {
        defaultPlate.sprite = plateImage;
        transform.GetChild(0).GetComponent<Image>().sprite = plateImage;
        defaultPlate.SetNativeSize();
        transform.GetChild(0).GetComponent<Image>().SetNativeSize();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Clicks are ignored until a main item is on the plate.
        if (isMainItemPlaced && isClickable)
        {
            if(PlayerPrefs.GetInt(GameConstants.fishPlateToturial,0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(gameObject);
        }
    }


    void Start()
    {

    }


    public override void placeItem(GameObject meat)
    {
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1");
        // This adds the plate's own nameOfItem. scalePlate then adds the fish's name, so placing
        // the main item adds two entries.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        meat.transform.position = positionOfItems.position;
        // The fish's child 0 carries the visible image; it is moved with the root and given the
        // plate sprite.
        meat.transform.GetChild(0).position = positionOfItems.position;
        meat.GetComponent<Image>().raycastTarget = false;
        meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
        // Frees the stove before reparenting.
        meat.GetComponent<CookingItem>().doFreeStove();
        meat.transform.SetParent(parentOfItems);
        // Sibling index 1 places the fish second under parentOfItems, so it draws after the first
        // child.
        meat.transform.SetSiblingIndex(1);
        meat.transform.localScale = new Vector3(1, 1, 1);
        meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(meat);
    }

    private void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(0.3f);
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // The chain squashes to 1.3 and back, then stretches to 1.2 and 1.1 in y, taking 0.34 s in
        // total. Price and id below are updated immediately, not after the tween.
        parentOfItems.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.1f).OnComplete(() => {
            parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(() =>
            {
                parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(() =>
                {
                    parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(() =>
                    {
                        parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(() =>
                        {
                            parentOfItems.DOScale(Vector3.one, 0.02f);
                        });
                    });
                });
            });
        });
        // The total accumulates: a fish priced 10 plus an add-on priced 5 gives 15.
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        idOfProduct = ProductsGame.instance.fishComboId(orderNames);
        serveAutoItem();
    }


    public bool canAdOnAdded()
    {
        // True only while a main item is placed, add-on 2 is absent and the plate has not been
        // sent.
        if (!isAdOn2Added && isMainItemPlaced && !isSentToCustomer)
        {
            return true;
        }
        return false;
    }

    public bool canAd_AdOnOf2()
    {
        // Same check, but against the add-on 3 flag.
        if (isMainItemPlaced && !isAdOn3Added && !isSentToCustomer)
        {
            return true;
        }
        return false;

    }

    public void adAdOn2(GameObject adOn2)
    {
        isAdOn2Added = true;
        commonThings(adOn2);
    }

    public void adAdOn3(GameObject adOn3)
    {
        isAdOn3Added = true;
        commonThings(adOn3);
    }

    private void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound(0.3f);
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);

        // Every child carrying AdOn2 is moved to the first sibling position, so it draws beneath
        // the other items.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn2>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
                
            }
        }

        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    public override void increaseDoubleTapCounter()
    {
        // Each tap restarts a 0.5 s window that resets the count. At two taps the plate stops
        // taking raycasts and tweens to the trash.
        doubleTap++;
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(0.3f);
            GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                onServingAction();
                doubleTap = 0;
            });
        }
        stopDoubleTapCoroutine();
        // Coroutines cannot start on an inactive GameObject.
        if (gameObject.activeSelf)
        {
            doubleTapCoroutine = StartCoroutine(startDoubleTapCoroutine());
        }


    }

    public override void stopDoubleTapCoroutine()
    {
        if (doubleTapCoroutine != null)
        {
            StopCoroutine(doubleTapCoroutine);
        }
    }

    IEnumerator startDoubleTapCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        doubleTap = 0;
    }


    public override void onServingAction()
    {
        if (doubleTapCoroutine != null)
        {
            stopDoubleTapCoroutine();
        }
        priceOfItems = 0;
        // The plate is hidden and returned to originalPosition while its flags, names and price
        // are reset.
        gameObject.SetActive(false);
        transform.position = originalPosition.position;
        isAdOn2Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        isSentToCustomer = false;
        orderNames.Clear();
        // Destroy is deferred to the end of the frame, so childCount stays stable and every child
        // is visited.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        // The scale tween serves as a 0.3 s timer before the plate is shown and made clickable
        // again.
        transform.DOScale(Vector3.one, 0.3f).OnComplete(() => {
            gameObject.SetActive(true);
            GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void doFreePlates()
    {
        // The plate's own state is reset first, then the base cleanup runs.
        onServingAction();
        base.doFreePlates();
    }

    public override void serveAutoItem()
    {
        base.serveAutoItem();
    }
}
