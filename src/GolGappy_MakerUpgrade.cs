/*
 * Drives the shop button that shortens gol gappy making time in two paid steps and swaps the gol
 * gappy artwork used by the order view and by the coins upgrade button. updateStatusOfUpgrade
 * reads tier flags saved under upgradeGolGappyMaker keys and sets the inherited fields. For tiers
 * two and three it also pushes the matching sprite into GolGappyCoinsUpgrade, which refreshes
 * itself. changeStatusOfUpgradeItem then updates this button and ProductsGame. upgradeClickedItem
 * saves the bought tier, lowers ItemsEconomy.TIMER_OF_GOL_GAPPY_MAKING by effectFactor and
 * refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GolGappy_MakerUpgrade : UpgradeItems
{
    /// <summary>
    /// Coins upgrade button whose tier sprites are replaced at tiers two and three. It must be
    /// assigned for those tiers.
    /// </summary>
    public GolGappyCoinsUpgrade golGappyCoinsUpgrade;
    /// <summary>
    /// Current tier's gol gappy sprite, taken from upgradedGolGappyImages at index 0, 1 or 2.
    /// </summary>
    public Sprite upgradedGolGappy;
    /// <summary>
    /// One sprite per tier, so at least three entries are needed.
    /// </summary>
    public Sprite[] upgradedGolGappyImages;
    public Sprite[] upgradeOrderImages;

    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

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

            // These are independent ifs, so later matches overwrite this tier. upgradeClickedItem
            // never writes the key ending in 0, so this block runs on every unlocked refresh.
            if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "0") == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 2500;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
                advantageTo = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                // Tier one only records the sprite. The coins button keeps its own sprites until
                // tier two.
                upgradedGolGappy = upgradedGolGappyImages[0];
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1") == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 4000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
                advantageTo = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedGolGappy = upgradedGolGappyImages[1];
                // This call runs the coins button's whole updateStatusOfUpgrade, so each refresh
                // here at tier two or three also refreshes that button.
                golGappyCoinsUpgrade.changeGlassUpgradeImages(upgradedGolGappy);
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "2") == 1)
            {

                unlockedNumber = 3;
                priceOfUpgrade = 300;
                // At the final tier both the tier-two and tier-three blocks match, so the coins
                // button is refreshed twice, ending with the third sprite.
                upgradedGolGappy = upgradedGolGappyImages[2];
                golGappyCoinsUpgrade.changeGlassUpgradeImages(upgradedGolGappy);
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {

        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            // The order sprite is set before loadSprites so the reload shows the current tier's
            // gol gappy.
            ProductsGame.instance.golGappy = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<Button>().enabled = false;
                // Marking completion and disabling the button keep upgradeClickedItem from running
                // at unlockedNumber 3.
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

        // Marks the tier just bought. For example, unlockedNumber 2 writes the key ending in 2,
        // which the next refresh reads as the final tier.
        PlayerPrefs.SetInt(GameConstants.upgradeGolGappyMaker + unlockedNumber.ToString(), 1);
        // Example: a making timer of 6 becomes 5 after the first purchase and 4 after the second.
        ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING - effectFactor;
        updateStatusOfUpgrade();
    }
}
