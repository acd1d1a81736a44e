/*
 * Pie that can be served to a customer. Its sprite follows the saved pie maker tier, and it is
 * served either by a click or, with auto serve on, by serveAutoPie. Both paths set the pie id and
 * price before passing it to gameManager.clickedOnItemForServing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class Pie : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public PieHolder pieHolder;
    public PieMaker pieMaker;

    public Sprite[] upgradedImage;

    [Header("Other Variables")]
    public int priceOfItem;

    public int unlockNumber;


    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem()
    {
        // Checks tier 2 before tier 1, so the highest set flag decides the sprite.
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "2", 0) == 1)
        {
            gameObject.GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "1", 0) == 1)
        {
            gameObject.GetComponent<Image>().sprite = upgradedImage[1];
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = upgradedImage[0];
        }

    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only a pie that has a holder can be served.
        if (pieHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.pieToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.pie_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_PIE;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }

    public void serveAutoPie()
    {
        if (pieHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.pie_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_PIE;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }

    public override void onServingAction()
    {
        // Serving frees the holder. With auto serve on, the pie is deactivated instead of
        // destroyed.
        pieHolder.pieOnPlace = null;
        pieHolder.isFree = true;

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
