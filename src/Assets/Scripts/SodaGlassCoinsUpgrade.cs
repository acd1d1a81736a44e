/*
 * Drives a shop tile for a three-tier price upgrade on soda, unlocked through the level key with
 * "21" appended. updateStatusOfUpgrade reads PlayerPrefs flags whose key joins two GameConstants
 * strings and a tier digit. It then calls changeStatusOfUpgradeItem to set the sprite, price and
 * button. changeGlassUpgradeImages lets another component reskin every tier with one sprite.
 * upgradeClickedItem raises ItemsEconomy.PRICE_OF_SODA_COLD_DRINK and saves the next flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SodaGlassCoinsUpgrade : UpgradeItems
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
            // The coinsUpgraded prefix keeps these flags apart from keys built from
            // unlockSodaGlasses alone.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded +GameConstants.unlockSodaGlasses+ "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 600;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
                advantageTo = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 900;
                // Each paid tier adds 2 to the live price. A price of 10 becomes 12 after tier 1,
                // and tier 2 then previews 12 to 14.
                advantageFrom = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
                advantageTo = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK + 2;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // The finished tier's price is not displayed, because the finished branch hides
                // the label.
                priceOfUpgrade = 200;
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

    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;
        // Every entry of upgradeImages is overwritten, so the sprite no longer depends on the
        // tier. The refresh that follows then reapplies state and price using the new sprite.
        for(int i=0;i< upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;
        }
        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem()
    {
        // The price is raised before the flag is written. effectFactor was set by the last
        // refresh, so this order does not change the amount added.
        ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
