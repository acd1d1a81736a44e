/*
 * Holding slot for a finished soda glass. It unlocks from a saved flag, takes a glass, links the
 * glass back to itself, animates it into place and calls serveDrinkAuto on it.
 * autoServePowerUpisActive passes the power-up notice on to whatever glass it holds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GlassHolder_Soda : MonoBehaviour
{
    [Header("Managers")]
    public GlassHolderManager glassHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject glassOnPlace;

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
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }


    }

    public void placeGlassOnPosition(GameObject glass)
    {
        // Marks the slot as taken and links the glass back, so the glass can free this slot when
        // it is served.
        isFree = false;
        glassOnPlace = glass;

        glassOnPlace.GetComponent<Glass_Soda>().glassHolder = this;
        glassOnPlace.transform.DOScale(Vector3.one, 0.5f);
        glassOnPlace.transform.SetParent(transform);
        if (glassOnPlace.transform != null)
        {
            // The glass first moves to movePosition in 0.2 s. The auto-serve attempt runs as the
            // slide into the holder starts, not after it ends.
            glassOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                glassOnPlace.transform.DOMove(transform.position, timeToReach);
                serveReadyItems();
            });
        }

    }

    public void serveReadyItems()
    {
        if (glassOnPlace != null)
        {
            Debug.Log("Hello run");
            glassOnPlace.GetComponent<Glass_Soda>().serveDrinkAuto();
        }
    }


    public void autoServePowerUpisActive()
    {
        if (glassOnPlace != null)
        {
            glassOnPlace.GetComponent<Glass_Soda>().autoServePowerUpisActive();
        }
    }
}
