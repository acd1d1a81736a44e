/*
 * A servable lassi glass that picks its sprite from saved upgrade flags and hands itself to the
 * dish manager for serving, either on a tap or automatically. Before each hand-off it loads the
 * product id and lassi price into inherited fields. When onServingAction runs it frees its holder
 * and restarts the juicer, then is destroyed, or only deactivated while auto-serve is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Glass_Lassi : OrderServingScript
{
    #region Managers
    [Header("Manager")]
    public IndianDishesHolderManager indianDishesHolderManager;
    #endregion

    [Header("Scripts")]
    public GlassHolder_Lassi glassHolder;
    public Chatti_Lassi chatti_Lassi;
    public Sprite[] upgradeImage;

    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void upgradeItem()
    {
        
        // The highest tier wins: flag 2 picks sprite 2 even if flag 1 is also set, and with
        // neither it uses sprite 0. upgradeImage needs at least three entries.
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + 2, 0) == 1)
        {
            GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + 1, 0) == 1)
        {
            GetComponent<Image>().sprite = upgradeImage[1];
        }
        else
        {
            GetComponent<Image>().sprite = upgradeImage[0];
        }
        // Resizes the image to the chosen sprite, since the sprites for each tier may differ in
        // size.
        GetComponent<Image>().SetNativeSize();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // A glass that has not yet been placed in a holder ignores taps.
        if(glassHolder != null )
        {
            if (PlayerPrefs.GetInt(GameConstants.lassiGlassToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.glass_Lassi_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
            indianDishesHolderManager.clickedOnItemForServing(gameObject);
        }
    }

    
    public void serveDrinkAuto()
    {
        // isSentToCustomer keeps a glass that was already dispatched from being sent twice by the
        // auto path.
        if(glassHolder != null && isAutoServeOn)
        {
            if(!isSentToCustomer)
            {
                idOfProduct = ProductsGame.instance.glass_Lassi_ID();
                PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
                indianDishesHolderManager.clickedOnItemForServing(gameObject);
            }
            
        }
    }

    public override void onServingAction()
    {
        isSentToCustomer = false;
        // Clearing the holder lets the next glass be placed there.
        glassHolder.glassOnPlace = null;
        glassHolder.isFree = true;
        chatti_Lassi.startJuicer();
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


    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
}
