/*
 * Receives a cake object, moves it onto this holder in two tween legs and starts serving it as
 * soon as it lands. The cake first tweens to movePosition and then to the holder's own position,
 * and only then is parented here. The isFree and isLocked flags record whether the slot is open,
 * and upgradeItem unlocks it from a saved flag. doFreeSpaces destroys the held cake and reopens
 * the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CakeHolder : MonoBehaviour
{
    [Header("Managers")]
    public DessertHolderManager cakeHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject cakeOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;

    void Start()
    {
        
    }


    public void upgradeItem()
    {
        // The key is upgradeCakeMaker with unlockedNumber appended, so unlockedNumber 2 reads the
        // key ending in "2". A missing key reads as 0 and leaves both flags unchanged.
        if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }


    public void placeCakeOnPosition(GameObject cake)
    {
        Tutorial.instance.sendIDForTutorial("c1_Click");
        // isFree is cleared at once, before any tween runs, so the slot already reads as occupied
        // for the whole flight.
        isFree = false;
        cakeOnPlace = cake;
        // The back-reference lets the Cake reach the holder it sits on.
        cakeOnPlace.GetComponent<Cake>().cakeHolder = this;
        cakeOnPlace.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // The scale tween runs alongside the move tweens below.
        cakeOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(0.3f);

        if (cakeOnPlace.transform != null) {
            // The legs are chained through OnComplete: 0.2 s to movePosition, then timeToReach
            // seconds to this holder's position.
            cakeOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                cakeOnPlace.transform.DOMove(transform.position, timeToReach).OnComplete(() =>
                {
                    if (cakeOnPlace.transform != null)
                    {
                        // Raycasts are enabled only once the cake has arrived.
                        cakeOnPlace.GetComponent<Image>().raycastTarget = true;
                        cakeOnPlace.transform.SetParent(transform);
                        serveCakeAuto();
                    }
                });
            });
        }
        
    }

    public void serveCakeAuto()
    {
        if (cakeOnPlace != null)
        {
            cakeOnPlace.GetComponent<Cake>().serveCake();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (cakeOnPlace != null)
        {
            cakeOnPlace.GetComponent<Cake>().autoServePowerUpisActive();
        }
    }

    public void doFreeSpaces()
    {
        // The reference is cleared right away, so later calls see an empty slot even though
        // Destroy only takes effect at the end of the frame.
        isFree = true;
        if (cakeOnPlace != null)
        {
            Destroy(cakeOnPlace);
        }
        cakeOnPlace = null;
    }


}
