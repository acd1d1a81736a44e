/*
 * Drives a plate that holds a jalaibi bowl while a timer runs. placeJalaibiOnPlate frees the
 * stove, sets the bowl on the plate and locks clicks until the timer fills. After that, a click
 * passes the bowl to plateManager, and the plate resets its flags only if that call succeeds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SheeraPlate : Plate
{
    /// <summary>
    /// Held between placeJalaibiOnPlate and the click that hands it to plateManager.
    /// </summary>
    GameObject jalaibiInPlate;
    public GameObject timer;
    public float timerOfMaker;
    public bool isInstantCook;

    public override void upgradeItems()                     // For else all other things lockOfPlate is set to not active.and its plate will be unlocked
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockSheeraPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            lockOfPlate.SetActive(false);
        }
    }

    public override void OnPointerClick(PointerEventData eventData)                          // pointing jalaibi in plate and giving it to customer
    {
        if (isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.sheeraPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            // The flags reset only when plateManager accepts the bowl; on false the plate stays
            // filled and clickable.
            if (plateManager.placeJalaibiInPlate(jalaibiInPlate))
            {
                isMainItemPlaced = false;
                isClickable = false;
            }
        }

    }

     public void SetTime()
    {
        // Instant cooking makes the fill below finish at once; otherwise the economy's sheera time
        // is used.
        timerOfMaker = isInstantCook ? 0 : ItemsEconomy.instance.TIMER_OF_SHEERA;
    }
    public void placeJalaibiOnPlate(GameObject item)                 // placing jalaibi in plate
    {
        Debug.Log("Yes Here");
        SoundManager._instance.itemTapSound(0.3f);
        item.GetComponent<CookingItem>().doFreeStove();
        orderNames.Add(nameOfItem);
        jalaibiInPlate = item;
        jalaibiInPlate.GetComponent<Image>().sprite = item.GetComponent<Jalaibi>().sheeraBowl;
        jalaibiInPlate.GetComponent<Image>().SetNativeSize();
        jalaibiInPlate.transform.position = positionOfItems.position;
        jalaibiInPlate.GetComponent<Image>().raycastTarget = false;
        jalaibiInPlate.transform.SetParent(parentOfItems);
        jalaibiInPlate.transform.localScale = Vector3.one;
        SetTime();
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.SetActive(true);
        timer.transform.SetAsLastSibling();
        // Clicks stay blocked until the timer's completion callback sets isClickable back to true.
        isClickable = false;
        isMainItemPlaced = true;
        timer.transform.DOScale(new Vector3(2.5f,2.5f,2.5f),0.2f).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(2, 2, 2), 0.2f);
        });
        // When the fill completes, the timer shrinks to 0.7, hides, and only then does the plate
        // accept clicks and play the cook sound.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(() =>               // making sheera in jalaibi using timer and after that customer can take that plate by co-routine.
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
                jalaibiInPlate.GetComponent<Image>().raycastTarget = false;
                Tutorial.instance.sendIDForTutorial("A1_2");
                isClickable = true;
                SoundManager._instance.itemCookSound(0.3f);
            });
        });
    }


}
