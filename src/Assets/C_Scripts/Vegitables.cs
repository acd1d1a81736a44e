/*
 * Base class for tappable food items built on TappingItems. A pointer click is forwarded to the
 * virtual clickOnItem, and the other virtual hooks are left empty for subclasses to fill in.
 * autoServe copies this item as a plated version, places it under this item, lets the subclass
 * price it through setPrice, and hands it to vegitableManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class Vegitables :TappingItems
{
    [Header("Managers")]
    public VegitableManager vegitableManager;

    [Header("GameObjects")]
    public GameObject cloneObject;

    [Header("UI Stuff")]
    public Sprite vegiPlateImage;
    public Sprite[] vegiUpgrade0PlateImage;
    public Sprite[] vegiUpgrade1PlateImage;
    public Sprite[] vegiUpgrade2PlateImage;
    public Sprite[] vegiRawImage;

    [Header("Other Variables")]
    public int unlockedNumber;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    

    public virtual void DoActiveItems()
    {
       
    }

    public virtual void upgradeItem()
    {
       

    }
    public virtual void setPrice( GameObject clone)
    {

    }


    public virtual void activeInstantCooking()
    {
       

    }



    public virtual void disableTouch()
    {
        // Clears the inherited isClickable flag. enableTouch sets it again.
        isClickable = false;
    }
    public virtual void enableTouch()
    {
        isClickable = true;
    }
    /// <summary>
    /// Sends every click to clickOnItem, so subclasses override that method instead of the event
    /// handler.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        clickOnItem();
    }


    public virtual void clickOnItem()
    {
       
    }

    public virtual void autoServe()
    {
        Tutorial.instance.offTutorial();
        // The clone copies this whole object, including this component, which is why the lines
        // below change its sprite and particles.
        cloneObject = Instantiate(this.gameObject, transform.position, Quaternion.identity);
        cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
        cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
        // Parented under the original, with the scale reset to 1 after reparenting.
        cloneObject.transform.SetParent(transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        // Turning off raycasts stops the plated copy from catching clicks meant for the item below
        // it.
        cloneObject.GetComponent<Image>().raycastTarget = false;
        setPrice(cloneObject);
        vegitableManager.clickeOnVegitable(cloneObject);
    }
}
