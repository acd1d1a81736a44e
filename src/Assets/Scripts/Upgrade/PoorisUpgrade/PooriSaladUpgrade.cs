/*
 * Runs a three-tier upgrade that raises the poori salad price and swaps its order sprite. Start
 * calls updateStatusOfUpgrade, which needs the level-1 flag and reads upgradePooriSalad flags in
 * order to set the tier, price, preview range and effectFactor. changeStatusOfUpgradeItem updates
 * the button and ProductsGame and calls recommendOption. upgradeClickedItem stores the current
 * tier's flag, adds effectFactor to PRICE_OF_POORI_SALAD and refreshes, which advances the tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class PooriSaladUpgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites per tier, indexed by unlockedNumber - 1.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    // Use this for initialization
    void Start()
    {

        updateStatusOfUpgrade();
    }



    public override void updateStatusOfUpgrade()
    {
        // The key is levelNumber with 1 appended. While it is 0 or absent the item is boxed and
        // changeStatusOfUpgradeItem is skipped through isUnlocked.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.upgradePooriSalad + "0", 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 2000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
                // The two tiers differ in step: tier 1 adds 2 and tier 2 adds 4. Starting at 5,
                // tier 1 shows 5 to 7; after buying, the price is 7 and tier 2 shows 7 to 11.
                advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SALAD + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);

            }
            // Not chained with else, so this overrides tier 1 in the same call once the suffix-1
            // flag is stored.
            if (PlayerPrefs.GetInt(GameConstants.upgradePooriSalad + "1", 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 5000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
                advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SALAD + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradePooriSalad + "2", 0) == 1)
            {

                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                // Final tier: status true shows the finish image and disables the button.
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Sends the tier's order sprite to ProductsGame and reloads its sprites, once for each
            // tier branch that runs.
            ProductsGame.instance.pooriSalad = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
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
        // The flag key ends in unlockedNumber, so buying tier 1 sets suffix 1 and the refresh
        // moves to tier 2.
        PlayerPrefs.SetInt(GameConstants.upgradePooriSalad + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_POORI_SALAD += effectFactor;
        updateStatusOfUpgrade();

    }



}
