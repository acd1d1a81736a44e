/*
 * Holds a poori order. placeItem adds a cooked main item, placeBhaji adds a second cooked item,
 * and adAdOn2/adAdOn3 add up to two extras. Every placement passes through scalePlate, which
 * records the name, reorders children, plays a squash tween, recomputes the combo id from
 * orderNames and adds the item's price before serveAutoItem. A tap serves the plate once the main
 * item is on it. Two taps within 0.5 s, or 20 s unserved after the main item, send it to the
 * trash. onServingAction resets every flag and destroys the placed items so the plate can be
 * reused.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PooriPlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;
    public bool isBhajiPlaced;
    /// <summary>
    /// Only a tap sets isServed, and the 20-second trash timer checks it before discarding the
    /// plate.
    /// </summary>
    bool isServed;

    public override void upgradeItems()
    {
        // unlockedNumber is appended to the key, so each plate slot has its own unlock flag. Any
        // value other than 1 leaves the plate as it is.
        if (PlayerPrefs.GetInt(GameConstants.unlockPooriPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            gameObject.transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Taps are ignored until a main item has been placed.
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.pooriPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(this.gameObject);
            isServed = true;
        }
    }
    void Start()
    {

    }
    public override void placeItem(GameObject item)
    {
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1_1");
        item.GetComponent<CookingItem>().doFreeStove();
        // This adds the plate's own nameOfItem, and scalePlate then adds the item's name. The main
        // item therefore puts two entries into orderNames.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        item.transform.position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.GetComponent<Image>().SetNativeSize();
        scalePlate(item);
        // Only placing the main item starts the trash countdown.
        StartCoroutine(WentToTrash());
    }

    public void placeBhaji(GameObject item)
    {
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1_1");
        isBhajiPlaced = true;
        item.transform.position = positionOfItems.position;
        // The visible sprite sits on the bhaji's first child, so both the object and its child are
        // moved. The child gets the plated sprite and its native size.
        item.transform.GetChild(0).position = positionOfItems.position;
        item.GetComponent<Image>().raycastTarget = false;
        item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
        item.GetComponent<CookingItem>().doFreeStove();
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(item);
    }

    void scalePlate(GameObject itemForName)
    {
        // Tutorial step B2_1 is sent only on level 7, once both the main item and the bhaji are
        // present.
        if (isMainItemPlaced && isBhajiPlaced && plateManager.gameManager.levelNumber == 7)
        {
            Tutorial.instance.sendIDForTutorial("B2_1");
        }
        SoundManager._instance.placePlateSound(0.3f);
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // In UI, later siblings draw on top. AdOn4_2 pieces are pushed to the end so they draw
        // over the others, and Poori pieces are moved to the front so they draw underneath.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<AdOn4_2>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsLastSibling();
            }
            if (parentOfItems.transform.GetChild(i).GetComponent<Poori>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
            }
        }
        // This is a squash-and-stretch bounce of six chained tweens lasting 0.34 s in total
        // (0.1+0.1+0.05+0.05+0.02+0.02), ending at scale one.
        parentOfItems.DOScale(new Vector3(1.3f, 0.8f, 1f), 0.1f).OnComplete(() =>
         {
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
        // The combo id is rebuilt from the full name list on every addition. Prices accumulate: a
        // main item priced 10 and then a bhaji priced 5 give priceOfItems 15, which
        // PRICE_OF_SERVING_ITEM copies.
        idOfProduct = ProductsGame.instance.pooriComboId(orderNames);
        this.priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoItem();
    }

    public bool canAdOnAdded()
    {
        // Add-on 2 is allowed once, only after both the main item and the bhaji, and never after
        // the plate was sent to a customer.
        return !isAdOn2Added && isMainItemPlaced && isBhajiPlaced && !isSentToCustomer ? true : false;
    }

    public bool canAd_AdOnOf2()
    {
        return isMainItemPlaced && !isAdOn3Added && isBhajiPlaced && !isSentToCustomer ? true : false;
    }

    public void adAdOn2(GameObject adOn2)
    {
        isAdOn2Added = true;
        commonThings(adOn2);
    }

    public void adAdOn3(GameObject adOn3)
    {
        isAdOn3Added = true;
        // The add-on 3 object must carry an AdOn4_2 component, which supplies the plated sprite
        // shown here.
        adOn3.GetComponent<Image>().sprite = adOn3.GetComponent<AdOn4_2>().vegiPlateImage;
        adOn3.GetComponent<Image>().SetNativeSize();
        commonThings(adOn3);
    }

    void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound(0.3f);
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    public override void increaseDoubleTapCounter()
    {
        doubleTap += 1;
        // Two taps are needed to trash the plate. Raycasts are disabled so no further taps land
        // during the 0.3 s move to the bin.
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
        // Each tap restarts the 0.5 s window, after which the count drops back to zero.
        stopDoubleTapCoroutine();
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
        // Deactivating the GameObject stops its running coroutines, including a pending trash
        // timer. The 0.3 s scale tween then brings the plate back and re-enables raycasts.
        this.gameObject.SetActive(false);
        transform.position = originalPosition.position;
        isAdOn2Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        isBhajiPlaced = false;
        isSentToCustomer = false;
        isServed = false;
        orderNames.Clear();
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every index stays valid.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
        {
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void serveAutoItem()
    {
        base.serveAutoItem();
    }

    IEnumerator WentToTrash()
    {
        // Twenty seconds after the main item is placed, an unserved plate is binned and reset.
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
