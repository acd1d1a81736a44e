/*
 * Runs the shop button for three tiers of the pie maker upgrade, each cutting
 * ItemsEconomy.TIMER_OF_PIE_MAKING by 1, with progress kept in upgradePieMaker PlayerPrefs flags.
 * updateStatusOfUpgrade, from Start and after each purchase, picks the highest bought tier. It
 * also chooses upgradedPie from upgradedPieImages, and at tiers 2 and 3 passes it to the linked
 * PieCoinsUpgrade. changeStatusOfUpgradeItem redraws this button, sets ProductsGame.pieSprite and
 * notifies upgradeItemsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PieMakerUpgrade : UpgradeItems
{
    /// <summary>
    /// Linked PieCoinsUpgrade whose button sprites are replaced with upgradedPie at tiers 2 and 3.
    /// </summary>
    public PieCoinsUpgrade pieCoinsUpgrade;
    /// <summary>
    /// Holds the pie sprite for the current tier, chosen from upgradedPieImages[tier - 1], so that
    /// array needs three entries.
    /// </summary>
    public Sprite upgradedPie;
    public Sprite[] upgradedPieImages;
    public Sprite[] upgradeOrderImages;

    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // A flag of 0 leaves the item as a locked box with no price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 21, 0) == 0)
        {
            unlockLevelNumber = 21;

            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;

            // Blocks run in order and later ones overwrite earlier fields, so the highest saved
            // tier wins. At tier 1 the linked PieCoinsUpgrade is not changed.
            if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 400;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
                advantageTo = ItemsEconomy.instance.TIMER_OF_PIE_MAKING - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                upgradedPie = upgradedPieImages[0];

                changeStatusOfUpgradeItem(false);
            }
    
            if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 1100;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
                advantageTo = ItemsEconomy.instance.TIMER_OF_PIE_MAKING - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedPie = upgradedPieImages[1];
                // Calling changeGlassUpgradeImages also re-runs that item's own
                // updateStatusOfUpgrade.
                pieCoinsUpgrade.changeGlassUpgradeImages(upgradedPie);

                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // At tier 3 the timer and quantity fields keep tier-2 values, and true completes
                // the item.
                priceOfUpgrade = 300;
                upgradedPie = upgradedPieImages[2];
                pieCoinsUpgrade.changeGlassUpgradeImages(upgradedPie);

                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // The order pie sprite follows this item's tier, so upgradeOrderImages needs three
            // entries.
            ProductsGame.instance.pieSprite = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();

            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the Button stops purchases after tier 3.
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
        // Saves the flag for the tier being bought, so the refresh below moves the button up one
        // tier.
        PlayerPrefs.SetInt(GameConstants.upgradePieMaker + unlockedNumber, 1);

        // Each purchase takes 1 off the pie making timer, e.g. 6 becomes 5.
        ItemsEconomy.instance.TIMER_OF_PIE_MAKING -= effectFactor;

        updateStatusOfUpgrade();
    }
}
