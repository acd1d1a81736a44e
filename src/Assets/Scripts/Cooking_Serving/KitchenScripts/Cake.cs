/*
 * Represents a finished cake on its holder, served either by tap or by the auto-serve power-up.
 * Both paths stamp the cake product id and price on this object and pass it to the game manager.
 * Once the cake is served, onServingAction frees the holder and either destroys the cake in tap
 * mode or only deactivates it in auto mode. upgradeItem swaps the sprite to match the saved cake
 * maker level.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.EventSystems;

using DG.Tweening;

/// <summary>

/// This class handles working and upgrading of cake items

/// </summary>



public class Cake : OrderServingScript
{

    [Header("Manager")]

    public GameManager gameManager;



    [Header("Scripts")]

    public CakeHolder cakeHolder;

    public CakeMaker cakeMaker;

    public Sprite[] upgradedImage;



    [Header("Other Variables")]

    public int priceOfItem;

    public int unlockNumber;



    // Start is called before the first frame update

    void Start()

    {

        

    }





    /// <summary>
    /// Level 2 is checked before level 1, so a saved level 2 wins even when level 1 is also set.
    /// upgradedImage needs three sprites.
    /// </summary>
    public void upgradeItem() {



        if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "2", 0) == 1) {

            transform.GetComponent<Image>().sprite = upgradedImage[2];

        }

        else if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "1", 0) == 1) {



            transform.GetComponent<Image>().sprite = upgradedImage[1];

        }

        else {



            transform.GetComponent<Image>().sprite = upgradedImage[0];

        }



    }



    public override void OnPointerClick(PointerEventData eventData) {



        if (cakeHolder != null && isClickable) {

            // The tutorial is closed only after the cake plate tutorial flag has been saved as 1.
            if (PlayerPrefs.GetInt(GameConstants.cakePlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }


            // The id and price are set just before the hand-off, so the game manager reads the
            // cake's values from this object.
            idOfProduct = ProductsGame.instance.cake_ID();

            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_CAKE;

            gameManager.clickedOnItemForServing(this.gameObject);



        }

    }



    public void serveCake() {



        // This path requires isAutoServeOn instead of isClickable. After autoServePowerUpisActive
        // has run, only this path passes, not the tap path.
        if (cakeHolder != null && isAutoServeOn)
        {



            idOfProduct = ProductsGame.instance.cake_ID();

            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_CAKE;

            gameManager.clickedOnItemForServing(this.gameObject);



        }
    }



    public override void onServingAction()
    {



        // The holder is freed before the cake goes, so it can take a new cake.
        cakeHolder.cakeOnPlace = null;

        cakeHolder.isFree = true;

        if (!isAutoServeOn) {



            Destroy(this.gameObject);



        }

        else {



            gameObject.SetActive(false);



        }

    }



    void deleteObject() {



        Destroy(this.gameObject);

    }



    

}
