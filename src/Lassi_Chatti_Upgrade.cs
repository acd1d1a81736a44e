/*
 * Drives the shop button that shortens lassi chatti time in two paid steps and swaps the glass
 * artwork used by the order view and by the lassi glass coins button. updateStatusOfUpgrade reads
 * tier flags saved under unlockLassiGlasses keys and fills the inherited fields. At tiers two and
 * three it hands the matching glass sprite to LassiGlassCoinsUpgrade, which refreshes itself.
 * changeStatusOfUpgradeItem updates this button and ProductsGame.lassiGlass. upgradeClickedItem
 * saves the bought tier, lowers ItemsEconomy.TIMER_OF_CHATTI_LASSI by effectFactor and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lassi_Chatti_Upgrade : UpgradeItems
{
    /// <summary>
    /// Coins button whose sprites are replaced at tiers two and three. It must be assigned for
    /// those tiers.
    /// </summary>
    public LassiGlassCoinsUpgrade lassiGlassCoinsUpgrade;
    /// <summary>
    /// Current tier's glass sprite, picked from upgradedGlassImages at index 0, 1 or 2.
    /// </summary>
    public Sprite upgradedGlass;
    /// <summary>
    /// One glass sprite per tier, so at least three entries are needed.
    /// </summary>
    public Sprite[] upgradedGlassImages;
    public Sprite[] upgradeOrderImages;

    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        // A 0 under the level key ending in 1, also the default for a missing key, keeps the box
        // sprite.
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

            // These are independent ifs, so the highest saved tier wins. The key ending in 0 is
            // never written by upgradeClickedItem, so this block runs first on each unlocked
            // refresh.
            if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "0") == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 2500;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
                advantageTo = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                // Tier one only records the glass. The coins button keeps its own sprites until
                // tier two.
                upgradedGlass = upgradedGlassImages[0];

                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "1") == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 4000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
                advantageTo = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedGlass = upgradedGlassImages[1];
                // Runs the coins button's full updateStatusOfUpgrade, so refreshing this button at
                // tier two or three also refreshes that one.
                lassiGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "2") == 1)
            {

                unlockedNumber = 3;
                priceOfUpgrade = 300;
                // At the final tier the tier-two block also matched, so the coins button is
                // updated twice, ending with the third glass.
                upgradedGlass = upgradedGlassImages[2];
                lassiGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {

        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            // The glass sprite is assigned before loadSprites so that the reload uses it.
            ProductsGame.instance.lassiGlass = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the button prevents a purchase at unlockedNumber 3.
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
       
        // Marks the tier just bought. For example, unlockedNumber 1 writes the key ending in 1,
        // moving the next refresh to tier two.
        PlayerPrefs.SetInt(GameConstants.unlockLassiGlasses + unlockedNumber.ToString(), 1);
        // Example: a chatti timer of 8 becomes 7 after the first purchase and 6 after the second.
        ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI - effectFactor;
        updateStatusOfUpgrade();
    }
}
