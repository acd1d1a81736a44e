/*
 * Manages one glass slot. upgradeItem clears isLocked once the saved unlock flag for this holder's
 * number is set. placeGlassOnPosition takes a glass, reparents it here and tweens it into place.
 * When auto-serve is saved as on, it also hands a filled glass to the manager for serving.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class GlassHolder : MonoBehaviour
{
    [Header("Managers")]
    public GlassHolderManager glassHolderManager;
    [Header("Posiitons")]
    public Transform movePosition;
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
        // The key is the unlock constant with unlockedNumber appended, so number 2 reads the
        // constant followed by "2". A missing key reads as 0, and nothing here sets isLocked back
        // to true.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + unlockedNumber, 0) == 1)
        {
            isLocked = false;
        }
    }
    public void placeGlassOnPosition(GameObject glass)
    {
        isFree = false;
        glass.transform.DOScale(Vector3.one, 0.5f);
        glass.transform.SetParent(transform);
        if (glass.transform != null)
        {
            // The glass first hops to movePosition in 0.2 s and then glides to this holder over
            // timeToReach. The auto-serve check runs only after the hop completes.
            glass.transform.DOMove(movePosition.position, 0.2f).OnComplete(delegate
            {
                glass.transform.DOMove(transform.position, timeToReach);
                if (PlayerPrefs.GetInt(GameConstants.autoServeCustomers, 0) == 1)
                {
                    glass.GetComponent<Glass>().PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
                    if (glass.GetComponent<Glass>().isFilled)
                    {
                        glassHolderManager.clickedOnItemForServing(glass);
                    }
                }
            });
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
