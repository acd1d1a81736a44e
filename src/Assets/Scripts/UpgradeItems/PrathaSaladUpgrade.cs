/*
 * Runs a three-tier pratha salad upgrade button that raises the salad sale price and swaps its
 * order sprite. Each purchased tier is recorded as a PlayerPrefs flag. updateStatusOfUpgrade reads
 * the flags at Start and after each purchase. changeStatusOfUpgradeItem applies the chosen tier to
 * the button and to ProductsGame, then asks the upgrade manager to re-evaluate.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrathaSaladUpgrade : UpgradeItems
{
    /// <summary>
    /// These are the per-tier salad sprites sent to ProductsGame; at least three are needed.
    /// </summary>
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The item stays locked until a nonzero value is saved under the level-52 key.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "52", 0) == 0)
        {
            unlockLevelNumber = 52;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // A fresh save reads 0 here, giving tier 1 at 3200 coins with a +2 preview.
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSalad + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 3200;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }
            // This overwrites the tier-1 values once the suffix-1 flag is set. It reads the
            // already raised price, so a price P before tier 1 previews as P+2 to P+6.
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSalad + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 10800;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSalad + "2", 0) == 1)
            {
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
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // While the item is unlocked, each refresh hands ProductsGame the salad sprite for the
            // current tier.
            ProductsGame.instance.prathaSalad = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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

    public override void upgradeClickedItem()
    {
        // The flag suffix equals the tier being bought, so the next refresh matches the following
        // tier's check.
        PlayerPrefs.SetInt(GameConstants.upgradePrathaSalad + unlockedNumber, 1);
        // Tier 1 adds 2 and tier 2 adds 4, for a total of 6.
        ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD += effectFactor;
        updateStatusOfUpgrade();
    }
}
