/*
 * Base class for a stove slot: it holds the fields subclasses share and the common logic that
 * frees a stove, while getItem, disableSmoke, the coroutine stoppers and upgradeItems are empty
 * hooks for subclasses to fill. doFreeStoves calls those hooks, so each subclass's cleanup runs
 * through it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stove : MonoBehaviour
{
    [Header("Manager")]
    public StoveManager stoveManager;
    [Header("GameObjects")]
    public GameObject itemOnStove;
    public GameObject timer;
    public GameObject lockOfStove;
    public GameObject[] smoke;
    [Header("Tranforms")]
    public Transform positionOfItem;
    [Header("UI")]
    public Sprite[] counterImages;
    public Sprite[] counterChildImages;
    [Header("Other Variables")]
    public bool isLocked;
    public bool hasDoneCook;
    public bool isFree;
    public bool isAutoOn;
    public bool isInstantCook;
    public bool isTutorialLevel;
    /// <summary>
    /// Suffix of the saved unlock key a subclass checks.
    /// </summary>
    public int unlockedNumber;
    public float timeOfStoveForCook;
    /// <summary>
    /// Final scale an item settles to once placed on the stove.
    /// </summary>
    public float scaleOfItem;
    /// <summary>
    /// Handles are kept so that cooking and burning can be stopped before they finish.
    /// </summary>
    public Coroutine burnCoroutine;
    public Coroutine cookCoroutine;

    #region UnityMethod
    private void Start()
    {

    }
    #endregion

    public virtual void getItem(GameObject item)
    {

    }

    public virtual void disableSmoke()
    {

    }

    public virtual void stopBurnCoroutine()
    {

    }

 
    public virtual void stopCookCoroutine()
    {

    }

    public virtual void upgradeItems()
    {

    }

    public virtual void doFreeStoves()
    {
        isFree = true;
        hasDoneCook = false;
        // Tweens are killed first so their OnComplete callbacks, such as the one that starts
        // cooking, cannot fire after the stove is freed.
        timer.transform.GetChild(0).GetComponent<Image>().DOKill();
        timer.transform.DOKill();
        timer.SetActive(false);
        disableSmoke();
        stopCookCoroutine();
        stopBurnCoroutine();
        if (itemOnStove != null)
        {
            itemOnStove.transform.DOKill();
            itemOnStove.transform.GetComponent<Image>().DOKill();
            // The child check guards GetChild(0) for items without a child image.
            if(itemOnStove.transform.childCount > 0)
            {
                itemOnStove.transform.GetChild(0).DOKill();
                itemOnStove.transform.GetChild(0).GetComponent<Image>().DOKill();
            }
            Destroy(itemOnStove);
        }
    }
}
