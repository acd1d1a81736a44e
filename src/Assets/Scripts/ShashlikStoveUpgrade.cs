/*
 * Drives a shop tile for a three-tier stove upgrade that becomes available through the level key
 * with "21" appended. updateStatusOfUpgrade chooses the tier from PlayerPrefs flags and fills the
 * inherited preview fields, then changeStatusOfUpgradeItem updates the tile. upgradeClickedItem
 * saves the next flag, shortens the cooking timer, lengthens the burning timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShashlikStoveUpgrade : UpgradeItems
{

    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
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
            // Flag "0" gates the tier-1 defaults. The later plain ifs overwrite those defaults, so
            // the highest set flag decides the tier.
            if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 400;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE-1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 750;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
                // The preview reads the live timer, which tier 1 has already lowered. A timer of 8
                // becomes 7 after tier 1, and tier 2 then shows 7 to 6.
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // The finished tier keeps the preview fields from the block above, and this price
                // is not written to the label.
                priceOfUpgrade = 300;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber-1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the button stops further purchases after the final tier.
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
        PlayerPrefs.SetInt(GameConstants.unlockShashlikStoves + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE -= effectFactor;
        // The burning timer grows by effectFactor+2. At effectFactor 1, cooking drops by 1 and
        // burning rises by 3 for each purchase.
        ItemsEconomy.instance.TIMER_OF_BURNING_SHASHLIK_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
