/*
 * Handles the shop button for three tiers of a raise to ItemsEconomy.PRICE_OF_CHINIES_RICE_SAUCE,
 * reading progress from PlayerPrefs flags. updateStatusOfUpgrade runs from Start and after each
 * purchase: it shows a locked box, or settles on the highest bought tier and calls
 * changeStatusOfUpgradeItem. That call sets the button sprite, picks the sauce order sprite
 * through loadOrderImages and notifies upgradeItemsManager. upgradeClickedItem stores the current
 * tier's flag, adds effectFactor to the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chinies_Rice_Sauce_Upgrade : UpgradeItems
{
    public Sprite[] upgradeOrder0Images;
    public Sprite[] upgradeOrder1Images;
    public Sprite[] upgradeOrder2Images;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // Until this level flag is non-zero the button stays a box with no price. Missing keys
        // read as 0 through the default argument.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 24, 0) == 0)
        {
            unlockLevelNumber = 23;

            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;

            // Order of the checks matters: each later matching block overwrites the fields set by
            // the one before. The "0" key is never written by upgradeClickedItem, so tier 1 is
            // always set first and then replaced if flags 1 or 2 exist.
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 500;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE + 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 1;

                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                unlockedNumber = 2;
                // Tier 2 costs 900, while the effect stays at +1 price.
                priceOfUpgrade = 900;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE + 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 1;

                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                // Only the tier number and cost are updated here, so advantage, quantity and
                // effectFactor still hold tier-2 values when the item is marked complete.
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // Each lookup uses unlockedNumber - 1 (0 to 2), so upgradeImages and the three order
            // arrays need three sprites each.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            loadOrderImages(unlockedNumber);

            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Turning off the Button is what stops purchases after tier 3.
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // Writes the flag for the tier being bought. For example, unlockedNumber 2 sets the "2"
        // flag, which the next refresh turns into the completed state.
        PlayerPrefs.SetInt(GameConstants.unlockChiniesRiceSauce + unlockedNumber, 1);

        // Each buy raises the shared sauce price by 1, since effectFactor is 1 in both buyable
        // tiers.
        ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE += effectFactor;

        updateStatusOfUpgrade();
    }

    void loadOrderImages(int unlockNum)
    {
        // The sprite set is chosen from the Chinies_Rice_Upgrade tier flags, highest first,
        // falling back to set 0. The sauce's own tier then indexes into it, e.g. rice tier 2 and
        // sauce tier 1 give upgradeOrder2Images[0].
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder2Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder1Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder0Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
    }
}
