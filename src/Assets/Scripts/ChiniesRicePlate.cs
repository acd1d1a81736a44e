/*
 * Rice serving plate: rice is placed on it, up to two add-ons are stacked on it, and each
 * placement bounces the plate, records an item name, recomputes the combo id and running price,
 * and calls serveAutoItem. A quick double tap sends it to the trash, and onServingAction clears
 * flags, names, price and item children so the plate can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChiniesRicePlate : Plate
{
    [Header("OTher Variables")]
    public bool isAdOn2Added;


    public override void upgradeItems()
    {
        // Unlocks and shows the plate only when the saved flag for its unlockedNumber is 1.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2PlateRice + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            transform.parent.gameObject.SetActive(true);
            lockOfPlate.SetActive(false);
        }
    }


    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.ricePlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            plateManager.clickedOnPlate(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }


    /// <summary>
    /// Snaps the rice into place, shows its plated sprite, calls doFreeStove and parents it under
    /// the item container. The plate's nameOfItem is added here and scalePlate adds the item's
    /// name, so the first placement adds two names.
    /// </summary>
    public override void placeItem(GameObject meat)
    {
        SoundManager._instance.itemTapSound(0.3f);
        Tutorial.instance.sendIDForTutorial("B1_0");
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        meat.transform.position = positionOfItems.position;
        meat.transform.GetChild(0).position = positionOfItems.position;
        meat.GetComponent<Image>().raycastTarget = false;
        meat.transform.GetChild(0).GetComponent<Image>().sprite = meat.GetComponent<CookingItem>().plateCookingItemImage;
        meat.GetComponent<CookingItem>().doFreeStove();
        meat.transform.SetParent(parentOfItems);
        meat.transform.localScale = Vector3.one;
        meat.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        scalePlate(meat);
    }

    void scalePlate(GameObject itemForName)
    {
        SoundManager._instance.placePlateSound(0.3f);
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);

        // A bounce of about 0.34 s made of six steps of 0.1, 0.1, 0.05, 0.05, 0.02 and 0.02 s,
        // each started when the previous one completes.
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

        // Runs immediately, not after the bounce. The price is cumulative: rice at 10 plus an
        // add-on at 5 gives a serving price of 15.
        idOfProduct = ProductsGame.instance.chiniesRiceComboId(orderNames);
        priceOfItems = priceOfItems + itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoItem();
    }


    /// <summary>
    /// True while the second add-on slot is empty, rice is placed and the plate has not been sent.
    /// </summary>
    public bool canAdOnAdded()
    {

        if (!isAdOn2Added && isMainItemPlaced && !isSentToCustomer)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public bool canAd_AdOnOf2()
    {
        if (isMainItemPlaced  && !isAdOn3Added && !isSentToCustomer)
        {
            return true;
        }
        else
        {
            return false;
        }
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




    void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound(0.3f);
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        // Moves each rice child to the front of the sibling order so later add-ons are drawn over
        // it.
        for (int i = 0; i < parentOfItems.transform.childCount; i++)
        {
            if (parentOfItems.transform.GetChild(i).GetComponent<ChiniesRice>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
            }
        }
        item.transform.localScale = Vector3.one;
        scalePlate(item);
    }

    public override void increaseDoubleTapCounter()
    {
        doubleTap++;
        // The second tap inside the window trashes the plate. Raycasts are turned off so no taps
        // land during the 0.3 s move.
        if (doubleTap >= 2)
        {
            SoundManager._instance.trashSound(0.3f);
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position, 0.3f).OnComplete(() =>
            {
                onServingAction();
                doubleTap = 0;
            });
            plateManager.checkForBunusLevelFail();

        }

        // Each tap restarts a 0.5 s window. Taps at 0 s and 0.4 s trash the plate, but taps at 0 s
        // and 0.6 s do not, because the counter reset at 0.5 s.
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
        gameObject.SetActive(false);
        transform.position = originalPosition.position;

        isAdOn2Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        orderNames.Clear();

        isSentToCustomer = false;
        // Destroy takes effect at the end of the frame, so childCount stays fixed and the loop
        // reaches every child.
        for (int i = 0; i < parentOfItems.childCount; i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }


        // The scale tween acts as a 0.3 s delay before the plate is shown and tappable again.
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

}
