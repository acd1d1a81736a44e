/*
 * A slot that receives a lassi glass, tweens it into place and triggers automatic serving,
 * unlocking from a saved flag keyed by its number. placeLassiOnPosition links the glass back to
 * this holder, moves it first to movePosition and then to the holder's own position. isFree and
 * glassOnPlace are shared with Glass_Lassi, which clears them when the glass is served.
 */
using UnityEngine;
using DG.Tweening;

public class GlassHolder_Lassi : MonoBehaviour
{
    #region Managers
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;
    #endregion
    #region Positions
    //positions
    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject glassOnPlace;
    #endregion

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float timeToReach;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void upgradeItem()
    {
        // The key is the constant with unlockedNumber appended, e.g. unlockedNumber 2 reads the
        // flag ending in 2. Only a stored 1 unlocks, and nothing here locks the holder again.
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            
        }
    }

    public void placeLassiOnPosition(GameObject glass)
    {
        isFree = false;
        glassOnPlace = glass;
        // The back-reference lets the glass clear this holder's isFree and glassOnPlace when it is
        // served.
        glassOnPlace.GetComponent<Glass_Lassi>().glassHolder = this;
        glassOnPlace.transform.DOScale(Vector3.one, 0.5f);
        glassOnPlace.transform.SetParent(transform);
        if (glassOnPlace.transform != null)
        {


            // Auto-serve is requested as soon as the short hop ends, while the slower move to the
            // holder is still running.
            glassOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() => {

                glassOnPlace.transform.DOMove(transform.position, timeToReach);
                serveItemAuto();

            });
        }
    }

    public void serveItemAuto()
    {
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Lassi>().serveDrinkAuto();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Lassi>().autoServePowerUpisActive();
        }
    }
}
