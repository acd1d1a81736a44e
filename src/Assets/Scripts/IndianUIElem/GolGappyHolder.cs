/*
 * A slot for one gol gappy piece that unlocks from the maker upgrade flag matching its number,
 * takes a piece from the maker, animates it in and asks it to serve itself automatically.
 * Placement marks the slot busy and links the piece back, so the piece can free the slot when
 * served. The piece is parented and made clickable only after both moves finish.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GolGappyHolder : MonoBehaviour
{
   

    #region Managers
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;
    #endregion

    #region Positions
    //positions
    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject golGappyOnPlace;
    #endregion

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void upgradeItem()
    {
        // unlockedNumber 1 reads the same flag as maker tier 1, so this slot opens together with
        // that maker tier.
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;

        }
    }

    public void placeGolGappyOnPosition(GameObject golGappy)
    {
        Tutorial.instance.sendIDForTutorial("D1_1_Click");
        isFree = false;
        golGappyOnPlace = golGappy;
        golGappyOnPlace.GetComponent<GolGappy>().golGappyHolder = this;
        golGappyOnPlace.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        // The piece grows to scaleOfItem during the flight. The final callback resets its local
        // scale to one after parenting.
        golGappyOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(0.3f);
        if (golGappyOnPlace.transform != null)
        {
            golGappyOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {

                // Only after this second move does the piece become a raycast target, so it cannot
                // be tapped mid-flight. Auto-serve is requested here as well.
                golGappyOnPlace.transform.DOMove(transform.position, timeToReach).OnComplete(() => {
                    if(golGappyOnPlace.transform != null) { 
                    golGappyOnPlace.GetComponent<Image>().raycastTarget = true;
                    golGappyOnPlace.transform.SetParent(transform);
                    golGappyOnPlace.transform.localScale = Vector3.one;
                        serveItemAuto();
                    }
                });

            });
        }
    }

    public void serveItemAuto()
    {
        if(golGappyOnPlace != null)
        {
            golGappyOnPlace.GetComponent<GolGappy>().serveGolGappyAuto();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (golGappyOnPlace != null)
        {
            golGappyOnPlace.GetComponent<GolGappy>().autoServePowerUpisActive();
        }
    }
}
