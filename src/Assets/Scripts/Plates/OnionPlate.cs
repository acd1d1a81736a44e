/*
 * A plate that holds one onion item, unlocks from a saved flag tied to its number, and on tap
 * offers the onion to the plate manager. The manager's reply decides whether the plate becomes
 * empty again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class OnionPlate : Plate
{
    GameObject onionInPlate;
    public Sprite unlockImage; 

    public override void upgradeItems()
    {
        // The key is the onion plate constant plus unlockedNumber. When it is set, the lock
        // overlay is hidden and the unlocked sprite is shown.
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            GetComponent<Image>().sprite = unlockImage;
            
           
            lockOfPlate.SetActive(false);

        }
    }

    

    // function to get onion on the plate
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.pooriSaladPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            bool isDestroyed = plateManager.clickedOnOnion(onionInPlate);

            // The plate is marked empty only when the manager reports the onion destroyed;
            // otherwise it keeps the item.
            if(isDestroyed)
            {
                isMainItemPlaced = false;
            }
        }
    }
    public void placeOnionOnPlate(GameObject item)
    {
        Debug.Log("Yes Here");
        SoundManager._instance.itemTapSound(0.3f);
        onionInPlate = item;
        Tutorial.instance.sendIDForTutorial("B2_1");
        // nameOfItem is added to orderNames each time an onion is placed.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        onionInPlate.transform.position = positionOfItems.position;
        // Raycasts are turned off so that taps reach the plate rather than the onion.
        onionInPlate.GetComponent<Image>().raycastTarget = false;
        onionInPlate.transform.SetParent(parentOfItems);
        onionInPlate.transform.localScale = Vector3.one;
    }

}
