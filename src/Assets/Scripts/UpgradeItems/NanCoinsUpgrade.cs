/*
 * Runs a three-tier nan price upgrade button whose progress flags are saved in PlayerPrefs.
 * updateStatusOfUpgrade runs from Start, after a purchase and after a sprite swap. It chooses the
 * tier and lets changeStatusOfUpgradeItem set the button art, the price label and the finished
 * state, then notify the upgrade manager. changeNanUpgradeImages lets callers replace all tier art
 * with one sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class NanCoinsUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The item stays locked until a nonzero value is saved under the level-44 key.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "44", 0) == 0)
        {
            unlockLevelNumber = 44;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // The flag key joins two constants before the tier suffix, and upgradeClickedItem
            // builds it the same way. If the two ever differ, the tier will not advance.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 4000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_NAN;
                advantageTo = ItemsEconomy.instance.PRICE_OF_NAN + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            // This check runs after the tier-1 block and overwrites it, so it represents the state
            // once tier 1 is bought: price 12000 and another +4.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 12000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_NAN;
                advantageTo = ItemsEconomy.instance.PRICE_OF_NAN + 4; 
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "2", 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);
            }
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // unlockedNumber runs from 1 to 3, so upgradeImages needs at least three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                gameObject.GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    /// <summary>
    /// This overwrites every tier sprite with the given one and then refreshes. The current tier's
    /// sprite, or the box image if the item is still locked, is reapplied after the swap.
    /// </summary>
    public void changeNanUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;
        for (int a = 0; a < upgradeImages.Length; a++)
        {
            upgradeImages[a] = glass;
        }
        updateStatusOfUpgrade();    
    }

    public override void upgradeClickedItem()
    {
        // Each purchase adds 4 to PRICE_OF_NAN, so two purchases raise it by 8 in total, for
        // example from 20 to 28.
        ItemsEconomy.instance.PRICE_OF_NAN += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
