/*
 * A serving plate for shashlik. The grilled meat goes on first, then add-ons. Each placement
 * bounces the plate, appends the item's name to orderNames, recomputes idOfProduct from that list
 * and adds the item's price before the base auto-serve runs. Two taps within 0.5 s send the plate
 * to the trash. Both binning and serving end in onServingAction, which clears the flags, total and
 * items and re-enables the plate at its original position after a 0.3 s tween. orderNames,
 * priceOfItems and isAdOn3Added are not declared here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ShashlikPlate : Plate
{
    [Header ("OTher Variables")]
    public bool isAdOn1Added;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public override void upgradeItems(){
         // The key is the scene-2 plate unlock prefix plus unlockedNumber. Once it is saved, the
         // plate's parent is shown and the lock overlay is hidden.
         if(PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + unlockedNumber,0) == 1){
                isLocked = false;
                transform.parent.gameObject.SetActive(true);
                lockOfPlate.SetActive(false);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Taps count only once the meat is on and the plate is clickable.
        if(isMainItemPlaced && isClickable){
            
            // The tutorial is switched off only after the shashlik plate tutorial flag has been
            // saved.
            if(PlayerPrefs.GetInt(GameConstants.shashlikPlateToturial,0) == 1){
                Tutorial.instance.offTutorial();
            }            

            plateManager.clickedOnPlate(this.gameObject);
        }
    }

    public override void placeItem(GameObject meat)
    {
        SoundManager._instance.itemTapSound();
        Tutorial.instance.sendIDForTutorial("A1_0");
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        // The item and its child image both snap to the plate slot. The child then takes the
        // cooked plate sprite, and doFreeStove releases the stove the item came from.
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
        SoundManager._instance.placePlateSound();
        orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
        // Six chained tweens, about 0.34 s in total, squash the item stack in shrinking steps back
        // to scale 1.
        parentOfItems.DOScale(new Vector3(1.3f,1.3f,1),0.1f).OnComplete(()=>{ 
           parentOfItems.DOScale(new Vector3(1,1,1),0.1f).OnComplete(()=>{ 
            parentOfItems.DOScale(new Vector3(1,1.2f,1),0.05f).OnComplete(()=>{ 
                 parentOfItems.DOScale(new Vector3(1,1,1),0.05f).OnComplete(()=>{ 
                  parentOfItems.DOScale(new Vector3(1,1.1f,1),0.02f).OnComplete(()=>{ 
                    parentOfItems.DOScale(Vector3.one,0.02f);  
                  }); 
                });   
            });
           });
        });

        // The combo id is recomputed from the whole orderNames list on every placement.
        idOfProduct = ProductsGame.instance.shashlikComboId(orderNames);
        // This is a running total. For example, meat at 10 followed by an add-on at 5 gives 15,
        // which is copied to PRICE_OF_SERVING_ITEM.
        priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
        PRICE_OF_SERVING_ITEM = priceOfItems;
        serveAutoItem();
    }  

    public bool canAdOnAdded()
    {
        // True only while the meat is placed, the first add-on is not yet on and the plate has not
        // gone to a customer.
        return !isAdOn1Added && isMainItemPlaced && !isSentToCustomer ? true : false;
    } 
    public bool canAd_AdOnOf1()
    {
        // The same test, but keyed to isAdOn3Added.
        return isMainItemPlaced && !isAdOn3Added && !isSentToCustomer ? true : false;
    }

    public void adAdOn1(GameObject adOn1)
    {
        isAdOn1Added = true;
        commonThings(adOn1);
    }

    public void adAdOn3(GameObject adOn3)
    {
        isAdOn3Added = true;
        commonThings(adOn3);
    }
    void commonThings(GameObject item)
    {
        SoundManager._instance.itemTapSound();
        item.transform.position = positionOfItems.position;
        item.transform.SetParent(parentOfItems);
        item.transform.localScale = Vector3.one;
        // Any child carrying AdOn3_1 moves to first sibling, which in UI draw order puts it behind
        // the other items.
        for(int i=0; i < parentOfItems.transform.childCount ; i++)
        {
            if(parentOfItems.transform.GetChild(i).GetComponent<AdOn3_1>() != null)
            {
                parentOfItems.transform.GetChild(i).SetAsFirstSibling();
            }
        }
        scalePlate(item);
    }
   
    public override void increaseDoubleTapCounter()
    {
        // Each tap restarts a 0.5 s coroutine that zeroes the counter, so only two taps less than
        // 0.5 s apart reach 2.
        doubleTap++;
        if(doubleTap >= 2){           
            SoundManager._instance.trashSound();            
            // Raycasts are turned off so the plate can't be tapped again while it flies to the
            // trash.
            transform.GetComponent<Image>().raycastTarget = false;
            transform.DOMove(trash.position,0.3f).OnComplete(()=>{           
            plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
            onServingAction();
            doubleTap = 0;
            });
        }

        stopDoubleTapCoroutine();
        // StartCoroutine can't run on an inactive object, which is why it is checked first.
        if(gameObject.activeSelf)
        {
        doubleTapCoroutine = StartCoroutine(startDoubleTapCoroutine());
        }
    }

    public override void stopDoubleTapCoroutine()
    {
        if(doubleTapCoroutine != null){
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
        if(doubleTapCoroutine != null){
            stopDoubleTapCoroutine();
        }
        priceOfItems = 0;
        transform.gameObject.SetActive(false);
        transform.position = originalPosition.position;
        isAdOn1Added = false;
        isAdOn3Added = false;
        isMainItemPlaced = false;
        orderNames.Clear();
        isSentToCustomer = false;
        // Destroy is deferred to the end of the frame, so childCount doesn't shrink during the
        // loop and every child is removed.
        for(int i=0;i < parentOfItems.childCount;i++)
        {
            Destroy(parentOfItems.GetChild(i).gameObject);
        }
        // The plate is inactive at this point. The tween only delays reactivation, and raycasts
        // are restored once it is back.
        transform.DOScale(Vector3.one,0.3f).OnComplete(()=>{
            transform.gameObject.SetActive(true);
            transform.GetComponent<Image>().raycastTarget = true;
        });
    }

    public override void serveAutoItem(){
        base.serveAutoItem();
    }

}
