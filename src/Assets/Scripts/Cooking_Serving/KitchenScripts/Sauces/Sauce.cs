/*
 * Base class for sauce buttons. A tap goes from OnPointerClick to clickOnItem, which subclasses
 * override. autoServe builds a plated copy of the button, parents it here and passes it to
 * sauceManager. saucePlateImage holds the plated sprite that a subclass's upgradeItem picks from
 * the three upgrade arrays, and copies are drawn with it.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;

/// <summary>

/// This class handles working and upgrading of sauce items

/// </summary>

public class Sauce : TappingItems {



    [Header("Managers")]

    public SauceManager sauceManager;



    [Header("GameObjects")]

    public GameObject cloneObject;



    [Header("UI Stuff")]

    public Sprite saucePlateImage;

    /// <summary>
    /// Each array is indexed 0 to 2 by the sauce unlock level. The main item's upgrade level
    /// decides which of the three arrays is used.
    /// </summary>
    public Sprite[] sauceUpgrade0PlateImage;

    public Sprite[] sauceUpgrade1PlateImage;

    public Sprite[] sauceUpgrade2PlateImage;

    public Sprite[] sauceRawImage;



    [Header("Other Variables")]

    public int unlockedNumber;



    public int siblingIndexNumber;



    // Start is called before the first frame update

    void Start()

    {

    }



    public virtual void DoActiveItems() {

        



    }



    public virtual void upgradeItem() {



    }



    public virtual void setPrice(GameObject clone) {



    }



    public virtual void activeInstantCooking() {



    }



    /// <summary>
    /// Every tap goes to clickOnItem, so subclasses change tap behavior there.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData) {



        clickOnItem();

    }



    public virtual void clickOnItem() {



    }



    public virtual void disableTouch() {

        // The clickOnItem overrides check this flag. autoServe does not.
        isClickable = false;

    }



    public virtual void enableTouch() {



        isClickable = true;

    }



    /// <summary>
    /// There is no isClickable check here, so this still works after disableTouch.
    /// </summary>
    public virtual void autoServe() {



        Tutorial.instance.offTutorial();

        cloneObject = Instantiate(this.transform.gameObject, transform.position, Quaternion.identity);

        // The copy duplicates this button, including the unlock particles, which are turned off on
        // the copy only.
        cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);

        cloneObject.GetComponent<Image>().sprite = saucePlateImage;

        // The copy becomes a child of this button. Because SetParent keeps world scale, the next
        // line resets its local scale.
        cloneObject.transform.SetParent(this.transform);

        cloneObject.transform.localScale = Vector3.one;



        cloneObject.GetComponent<Image>().SetNativeSize();

        // With raycasts off, the copy over the button does not take the button's taps.
        cloneObject.GetComponent<Image>().raycastTarget = false;

        setPrice(cloneObject);



        // The sauce manager receives the copy, not this button.
        sauceManager.clickOnSauce(cloneObject);



    }



}
