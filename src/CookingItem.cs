/*
 * Base class for tappable food items that are cooked on stoves. Tapping a raw source item clones
 * it as a non-clickable copy with its first two transformation sprites, lets a subclass price the
 * copy, and hands it to cookingItemManager for a stove. Tapping a cooked item sends it to a plate.
 * Tapping a burnt item releases its stove and tweens it into the trash before destroying it.
 * doFreeStove undoes every link and visual the occupied Stove holds. Subclasses override
 * setPriceOfItem and upgradeItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class CookingItem : TappingItems
{

    [Header("Managers")]
    public CookingItemManager cookingItemManager;

    [Header("Scripts")]
    public Stove occupiesStove;

    [Header("GameObjects")]
    public GameObject itemClone;
    
    public GameObject trashObject;

    [Header("UI Stuff")]
    public Sprite[] imagesTransformation;
    public Sprite[] Upgraded0Images;
    public Sprite[] Upgraded1Images;
    public Sprite[] upgraded2Images;
    public Sprite plateCookingItemImage;
    public Sprite[] cookingItemPlate;
    public Sprite[] cookingItemRawImages;

    [Header("Other Variables")]
    public bool isCooked;
    public bool isBurnt;
    public bool hasTutorialRun;
    public int unlockedNumber;

    /// <summary>
    /// Assigned in Start, so it refers to whichever instance ran this Start last.
    /// </summary>
    public static CookingItem instance_CookingItem;

    void Start()
    {
        instance_CookingItem = this;
    }
    /// <summary>
    /// Hook for subclasses to write a price onto the new clone. The base version does nothing.
    /// </summary>
    public virtual void setPriceOfItem(GameObject meat)
    {

    }
    public override void OnPointerClick(PointerEventData eventData)
    {

        // Branch order matters: a raw source item (neither burnt nor cooked) is handled first,
        // then a cooked item, then a burnt one.
        if (isClickable && !isBurnt && !isCooked)
        {
            if (!hasTutorialRun)
            {
                hasTutorialRun = true;
                Tutorial.instance.offTutorial();
            }

            // Instantiate copies this object's field values, so the clone's clickability and
            // tutorial flag are overwritten right after.
            itemClone = Instantiate(gameObject, transform.position, Quaternion.identity);
            itemClone.GetComponent<CookingItem>().isClickable = false;
            itemClone.GetComponent<CookingItem>().hasTutorialRun = false;
            itemClone.transform.SetParent(transform.parent);
            // Child 0 gets imagesTransformation[1] and the root gets [0], so the array needs at
            // least two sprites.
            itemClone.transform.GetChild(0).GetComponent<Image>().sprite = imagesTransformation[1];
            itemClone.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
            itemClone.GetComponent<Image>().sprite = imagesTransformation[0];
            itemClone.GetComponent<Image>().SetNativeSize();
            itemClone.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            setPriceOfItem(itemClone);
            cookingItemManager.assignMeatToStove(itemClone);
        }
        else if (isCooked)
        {
            if (!hasTutorialRun)
            {
                // This branch only reads hasTutorialRun and never sets it.
                Tutorial.instance.offTutorial();
            }
            cookingItemManager.placeMeatInPlate(gameObject);

        }
        else if (isBurnt)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.trashSound(0.3f);
            // The stove is released before the 0.3 s trash tween, so it is free at once. The item
            // is destroyed only when the tween completes.
            doFreeStove();
            transform.DOMove(trashObject.transform.position, 0.3f).OnComplete(() =>
            {   
                cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
                Destroy(transform.gameObject);
            });

        }
    }

    public virtual void upgradeItem()
    {

    }

    public virtual void disableTouch()
    {
        isClickable = false;
    }

    public virtual void enableTouch()
    {
        isClickable = true;
    }

    public void doFreeStove()
    {
        // Does nothing when the item is not on a stove. Because the link is cleared at the end, a
        // repeated call is also a no-op.
        if (occupiesStove != null)
        {
            occupiesStove.itemOnStove = null;
            occupiesStove.disableSmoke();
            occupiesStove.hasDoneCook = false;
            GetComponent<Animation>().Stop();
            // Kills running tweens on the stove timer's fill image, then resets the timer scale to
            // 0.7 and hides it.
            occupiesStove.timer.transform.GetChild(0).GetComponent<Image>().DOKill();
            occupiesStove.timer.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            occupiesStove.timer.SetActive(false);
            occupiesStove.isFree = true;
            occupiesStove.stopBurnCoroutine();
            occupiesStove = null;
        }
    }

    private void Update()
    {
    }

}
