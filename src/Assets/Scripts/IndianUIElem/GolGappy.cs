/*
 * A gol gappy piece that shows the sprite of the maker's upgrade tier and, once in a holder, is
 * sent to the game manager for serving by tap or by auto-serve. Each send first fills the
 * inherited product id and price. On serving it releases its holder slot and is then destroyed, or
 * deactivated when auto-serve is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GolGappy : OrderServingScript
{
    #region Managers
    [Header("Manager")]
    public GameManager gameManager;
    #endregion

    [Header("Scripts")]
    public GolGappyHolder golGappyHolder;
    public GolGappyMaker golGappyMaker;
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
        // Keys are the upgrade constant plus "2" or "1". The higher tier is checked first, so with
        // both set sprite 2 is used.
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker+ "2", 0) == 1)
        {
            GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1", 0) == 1)
        {
            GetComponent<Image>().sprite = upgradedImage[1];
        }
        else
        {
            GetComponent<Image>().sprite = upgradedImage[0];
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Taps count only after the holder is assigned and the piece is clickable. The auto path
        // checks isAutoServeOn instead of isClickable.
        if(golGappyHolder != null && isClickable)
        {
            idOfProduct = ProductsGame.instance.golGappy_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }

    public void serveGolGappyAuto()
    {
        if(golGappyHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.golGappy_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            gameManager.clickedOnItemForServing(gameObject);
        }
    }

    public override void onServingAction()
    {
        // Frees the slot so the maker can place another piece there.
        golGappyHolder.golGappyOnPlace = null;
        golGappyHolder.isFree = true;
        if(!isAutoServeOn)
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
