using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Base for tappable sweets. Subclasses fill in the empty virtual hooks.
/// </summary>
public class Sweets : TappingItems
{
    [Header("Managers")]
    public SweetManager sweetManager;               // script for all sweets.
    [Header("GameObjects")]
    public GameObject cloneObject;
    [Header("UI Stuff")]
    public Sprite sweetPlateImage;
    public Sprite[] sweetUpgrade0PlateImage;
    public Sprite[] sweetUpgrade1PlateImage;
    public Sprite[] sweetUpgrade2PlateImage;
    public Sprite[] sweetRawImage;
    [Header("Other Variables")]
    public int unlockedNumber;
    public int siblingIndexNumber;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public virtual void DoActiveItems()             // changing the raw image with changed (the image in which image will become after spreading the sauce).
    {
       
    }

    public virtual void upgradeItem()               // based on upgradation changing the flower images and upgradation.
    {
        
    }

    public virtual void setPrice(GameObject clone)  // set price and type of item.
    {
        
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        clickOnItem();
    }

    public virtual void clickOnItem()
    {
       
    }

    public virtual void disableTouch()          // when click on the raw sauce, it disable the touch so that customer will not click on the raw sweet again and again.
    {
        isClickable = false;
    }

    public virtual void enableTouch()           // after clicking on the response flower or clicking on the vessel, it enables touch because it can be placed on another plate.
    {
        isClickable = true;
    }

    /// <summary>
    /// Serves without a tap by copying this sweet as a non-clickable child and pricing it. The
    /// object must also carry a Sauce component, or the unlockParticles line fails.
    /// </summary>
    public virtual void autoServe()             // auto service on plate.
    {
        Tutorial.instance.offTutorial();
        cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
        cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
        cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
        cloneObject.transform.SetParent(transform);
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        cloneObject.GetComponent<Image>().raycastTarget = false;
        // The price is set on the copy before the manager receives it.
        setPrice(cloneObject);
        sweetManager.clickOnSweet(cloneObject);
    }
}
