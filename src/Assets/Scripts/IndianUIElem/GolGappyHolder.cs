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
    public GameObject gollGappyOnPlace;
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
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;

        }
    }

    public void placeGolGappyOnPosition(GameObject galGappy)
    {
        Tutorial.instance.sendIDForTutorial("D1_1_Click");
        isFree = false;
        gollGappyOnPlace = galGappy;
        gollGappyOnPlace.GetComponent<GolGappy>().golGappyHolder = this;
        gollGappyOnPlace.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        gollGappyOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(0.3f);
        if (gollGappyOnPlace.transform != null)
        {
            gollGappyOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {

                gollGappyOnPlace.transform.DOMove(transform.position, timeToReach).OnComplete(() => {
                    if(gollGappyOnPlace.transform != null) { 
                    gollGappyOnPlace.GetComponent<Image>().raycastTarget = true;
                    gollGappyOnPlace.transform.SetParent(transform);
                    gollGappyOnPlace.transform.localScale = Vector3.one;
                        serveItemAuto();
                    }
                });

            });
        }
    }

    public void serveItemAuto()
    {
        if(gollGappyOnPlace != null)
        {
            gollGappyOnPlace.GetComponent<GolGappy>().serveGolGappyAuto();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (gollGappyOnPlace != null)
        {
            gollGappyOnPlace.GetComponent<GolGappy>().autoServePowerUpisActive();
        }
    }
}
