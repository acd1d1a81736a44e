/*
 * Soda glass that can be served to a customer. Its sprites follow the soda upgrade tier, and it is
 * served either by a click or automatically once it sits in a holder. Serving sets the product id
 * and the soda price and passes the glass to gameManager.clickedOnItemForServing. onServingAction
 * then frees the holder and calls juicer.startJuicer for the next glass.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class Glass_Soda : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public GlassHolder_Soda glassHolder;
    public Juicer_Soda juicer;


    public Sprite[] upgradeImage;
    public Sprite[] fillImages;
    public Sprite[] upgradeTableImage;

    public Sprite tableImage;


    [Header("Other Variables")]
    public int unlockNumber;

    public int priceOfItem;

// Start is called before the first frame update
    void Start()
    {
        
    }

    public void upgradeItem()
    {

        // Checks the highest tier first, so tier 2 wins when both flags are set. tableImage is the
        // sprite the juicer gives a glass once it leaves the machine.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            tableImage=upgradeTableImage[2];
            gameObject.GetComponent<Image>().sprite = upgradeImage[2];
            transform.GetChild(0).GetComponent<Image>().sprite=fillImages[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            tableImage=upgradeTableImage[1];
            gameObject.GetComponent<Image>().sprite = upgradeImage[1];
            transform.GetChild(0).GetComponent<Image>().sprite=fillImages[1];
        }
        else
        {
            tableImage=upgradeTableImage[0];
            gameObject.GetComponent<Image>().sprite = upgradeImage[0];
            transform.GetChild(0).GetComponent<Image>().sprite=fillImages[0];
        }

        transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        gameObject.GetComponent<Image>().SetNativeSize();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only a glass that has a holder can be served.
        if (glassHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.sodaDrinkToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.glass_Soda_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }


    public void serveDrinkAuto()
    {
        Debug.Log("Hello in");
        // Does nothing unless auto serve is on, so when a holder tries to serve the glass, it
        // otherwise stays waiting for a click.
        if (glassHolder != null && isAutoServeOn)
        {
            Debug.Log("In Function");
            idOfProduct = ProductsGame.instance.glass_Soda_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }

    public override void onServingAction()
    {
        isSentToCustomer = false;
        glassHolder.glassOnPlace = null;
        glassHolder.isFree = true;
        juicer.startJuicer();

        // With auto serve on, the glass is deactivated instead of destroyed.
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


    // Update is called once per frame
    void Update()
    {

    }
}
