/*
 * A tappable juice glass that the juicer fills and glassHolderManager serves. upgradeItem sets its
 * sprites from the saved juice-glass tier and unlocks it by its own number. A click or
 * serveDrinkAuto serves it only while isFilled is true. onServingAction resets it to an empty
 * glass at glassPosition.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Glass : OrderServingScript
{
    [Header("Manager")]
    public GlassHolderManager glassHolderManager;
    [Header("Transform")]
    public Transform positionOfJug;
    public Transform glassPosition;
    [Header("Scripts")]
    public Juicer juicer;
    public Sprite[] upgradeImage;
    public Sprite[] fillImages;
    [Header("Other Variables")]
    public int unlockedNumber;
    public int priceOfItem;
    public bool isFilled;
    public bool isLocked;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void upgradeItem()
    {
        // The highest tier is checked first, so tier 2 overrides tier 1. The child image is the
        // fill layer whose fillAmount the juicer animates.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[2];

        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[0];
        }
        // Unlocking only clears the flags. fillGlass is called whether or not the glass unlocked.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + unlockedNumber, 0) == 1)
        {
            gameObject.SetActive(true);
            isFilled = false;
            isLocked = false;
        }
        glassHolderManager.fillGlass(gameObject);
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Once its saved flag is 1, the cold drink tutorial turns off on any click, even before
        // the glass is full.
        if (PlayerPrefs.GetInt(GameConstants.coldDrinkToturial, 0) == 1)
        {
            Tutorial.instance.offTutorial();
        }
        if (isFilled && isClickable)
        {
            idOfProduct = ProductsGame.instance.glass_Juice_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
            glassHolderManager.clickedOnItemForServing(gameObject);
        }
    }
    public void serveDrinkAuto()
    {
        // The product id is set even when the glass is not served.
        idOfProduct = ProductsGame.instance.glass_Juice_ID();
        if (isFilled && isAutoServeOn)
        {
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
            glassHolderManager.clickedOnItemForServing(gameObject);
        }
    }
    public override void onServingAction()
    {
        gameObject.SetActive(false);
        isSentToCustomer = false;
        // Resetting the fill to 0 and clearing isFilled lets the juicer accept this glass again.
        transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        isFilled = false;
        gameObject.transform.position = glassPosition.transform.position;
        transform.localScale = Vector3.one;
        gameObject.SetActive(true);
        glassHolderManager.glassFilled();
    }

    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }

}
