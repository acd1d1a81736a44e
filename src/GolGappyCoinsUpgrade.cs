/*
 * Drives the shop button that raises the gol gappy sale price by 4 in each of two paid tiers. Its
 * flags are stored under keys built from coinsUpgraded and upgradeGolGappyMaker, so they are saved
 * separately from the gol gappy maker's own flags. updateStatusOfUpgrade picks the tier,
 * changeStatusOfUpgradeItem updates the button, and upgradeClickedItem raises the price, saves the
 * flag and refreshes. GolGappy_MakerUpgrade can replace every tier sprite through
 * changeGlassUpgradeImages, which then re-runs updateStatusOfUpgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class GolGappyCoinsUpgrade : UpgradeItems
{


    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        // A 0 under the level key ending in 1, also the default for a missing key, keeps the box
        // sprite and hides the price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            transform.GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;

        }
        else
        {
            isUnlocked = true;

            // These are separate ifs, so the highest saved tier's values win. upgradeClickedItem
            // never writes the key ending in 0, so this block runs on every unlocked refresh.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded+GameConstants.upgradeGolGappyMaker + "0") == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 3000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            // Example: a price of 20 becomes 24 after the first purchase, so this tier shows 24 to
            // 28 for 5800 coins. The second changeStatusOfUpgradeItem call comes after the
            // quantities are set.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + "1") == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 5800;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY + 4;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + "2") == 1)
            {

                unlockedNumber = 3;
                // The final tier keeps tier two's advantage and quantity values, and its price
                // stays hidden in the completed state.
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {

        if (isUnlocked)
        {
            // Indexed by unlockedNumber - 1. After changeGlassUpgradeImages has run, every index
            // holds the same sprite.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the button stops any purchase past the last tier.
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
    /// <summary>
    /// Overwrites every upgradeImages entry with the given sprite, so each tier now shows that one
    /// sprite for the rest of this component's life. The closing refresh reapplies the tier state
    /// and price text, and also notifies the manager again.
    /// </summary>
    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;
        }
        updateStatusOfUpgrade();
    }
    public override void upgradeClickedItem()
    {
        // The price is raised before the refresh, so advantageFrom for the next tier starts from
        // the new price.
        ItemsEconomy.instance.PRICE_OF_GOL_GAPPY = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY + effectFactor;
        // Saves the tier just bought under the coins-prefixed key. For example, unlockedNumber 1
        // writes the key ending in 1.
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker + unlockedNumber.ToString(), 1);
        updateStatusOfUpgrade();


    }
}
