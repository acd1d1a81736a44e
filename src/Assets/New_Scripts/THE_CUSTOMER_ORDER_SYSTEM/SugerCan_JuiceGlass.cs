using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// A juice glass that sits in a holder slot. Serving it frees the slot and asks the machine for
/// another batch.
/// </summary>
public class SugerCan_JuiceGlass : OrderServingScript           // script for juice glass (namely : Mango Juice, Suger Cane glass).
{
    [Header("Manager")]
    public IndianDishesHolderManager indianDishesHolderManager;
    [Header("Scripts")]
    public GlassHolder_SugerCane glassHolder;                   // Script of glass nest where juice glass is placed.
    public SugerCaneMachine sugerCaneMachine;                    // Script of juice machine(namely : Mango Juice Machine,Suger Cane Machine) for restarting.
    public Sprite[] upgradeImage;                               // Images for each upgrade to increase the number of count of this glass making.
    [Header("Other Variables")]
    public int unlockNumber;                                    // unlocking number.
    public int priceOfItem;                                     // price of item.

    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem()                                                // according to the image will change the rate.
    {
        // Checks the highest level first. upgradeImage needs 3 entries.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
        }
        transform.GetComponent<Image>().SetNativeSize();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only glasses placed in a holder act on a tap. Without glassHolder the click does
        // nothing.
        if (glassHolder != null &&isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.sugerCaneGlassToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            // Id and price are set before the hand-off so the manager reads current values.
            idOfProduct = ProductsGame.instance.glass_Suger_Can_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
            indianDishesHolderManager.clickedOnItemForServing(gameObject);
        }
    }
    public void serveJuiceAuto()                                                        // auto servings.
    {
        if (glassHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.glass_Suger_Can_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
            indianDishesHolderManager.clickedOnItemForServing(gameObject);
        }
    }

    public override void autoServePowerUpisActive()                                  // if customer is current served in wait time power up, starts the co-routine.
    {
        base.autoServePowerUpisActive();
    }


    public override void onServingAction()                                          // resetting the glassholder, re-making the glass, destroying the glass if it is one time servings.
    {
        glassHolder.isFree = true;
        glassHolder.glassOnPosition = null;              // for empty it from spot of glassholder.
        // If the machine is already working, this call changes nothing.
        sugerCaneMachine.startJuicer();                  // For re-starting of making the glass.
        // Manually served glasses are destroyed. With auto-serve on, the glass is only
        // deactivated.
        if (!isAutoServeOn)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }


    }

    void deleteObject()
    {
        Destroy(gameObject);
    }
}
