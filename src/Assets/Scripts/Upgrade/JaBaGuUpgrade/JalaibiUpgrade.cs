/*
 * Runs a three-tier upgrade that raises the jalaibi sale price and swaps the jalaibi sprite used
 * for orders. Start calls updateStatusOfUpgrade, which needs the level-41 flag and reads
 * jalaibiUpgraded flags in order to set the tier, price, preview range and effectFactor.
 * changeStatusOfUpgradeItem then updates the button and ProductsGame's sprite and calls
 * recommendOption. upgradeClickedItem stores the current tier's flag, adds effectFactor to
 * PRICE_OF_JALAIBI and refreshes, which moves the button to the next tier.
 */
using UnityEngine;
using UnityEngine.UI;

public class JalaibiUpgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites for tiers 1 to 3, indexed by unlockedNumber - 1.
    /// </summary>
    public Sprite[] upgradeOrderImages;


    private void Start()
    {

        updateStatusOfUpgrade();
    }



    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 41, 0) == 0)
        {
            unlockLevelNumber = 41;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // With no stored suffix-0 flag the default 0 makes this first tier apply. The later
            // checks can still replace it.
            if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "0", 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 3300;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_JALAIBI;
                // Example: if PRICE_OF_JALAIBI is 6 the preview reads 6 to 8, and buying adds
                // effectFactor 2 to make it 8.
                advantageTo = ItemsEconomy.instance.PRICE_OF_JALAIBI + 2;
                quantityFrom = 4;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);

            }
            // Set once tier 1 is bought. Because the ifs are not chained, this replaces the tier-1
            // values in the same call.
            if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "1", 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 11500;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_JALAIBI;
                advantageTo = ItemsEconomy.instance.PRICE_OF_JALAIBI + 2;
                quantityFrom = 4;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "2", 0) == 1)
            {

                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                // Last tier: status true shows the finish image and disables the button.
                changeStatusOfUpgradeItem(true);
            }

        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Hands the tier's order sprite to ProductsGame and reloads its sprites. This also
            // runs on the tier-1 pass that a later tier overwrites, so loadSprites can run more
            // than once per refresh.
            ProductsGame.instance.jalaibi = upgradeOrderImages[unlockedNumber - 1];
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
        // Appending unlockedNumber sets the flag for the tier just bought; for example, buying
        // tier 2 sets the suffix-2 flag that makes the next refresh show the finished state.
        PlayerPrefs.SetInt(GameConstants.jalaibiUpgraded + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_JALAIBI += effectFactor;
        updateStatusOfUpgrade();

    }
}
