/*
 * Runs a three-tier kheer upgrade button that raises the kheer sale price and changes the kheer
 * order sprite. Each tier's purchase is saved as a PlayerPrefs flag. updateStatusOfUpgrade reads
 * those flags at Start and after every purchase to choose the tier. changeStatusOfUpgradeItem
 * applies that tier to the button, to ProductsGame and to the upgrade manager's recommendation.
 */
using UnityEngine;
using UnityEngine.UI;

public class KheerUpgrade : UpgradeItems
{
    /// <summary>
    /// These are the per-tier kheer sprites passed to ProductsGame; they need at least three
    /// entries.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The item stays boxed until a nonzero value is saved under the level-46 key.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "46", 0) == 0)
        {
            unlockLevelNumber = 46;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // A missing key reads as 0, so a fresh save lands in tier 1 at 3000 coins with a +2
            // preview.
            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 3000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_KHEER;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KHEER + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 9500;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_KHEER;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KHEER + 4; 
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            // The last matching check wins, so once the suffix-2 flag is set the item shows as
            // finished whatever the earlier blocks set.
            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "2", 0) == 1)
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
            ProductsGame.instance.kheer = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the Button stops the finished item from being clicked again.
                gameObject.GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade+ "";
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // Buying tier 2 saves suffix 2 and adds 4 to PRICE_OF_KHEER. The refresh then lands on the
        // finished tier.
        PlayerPrefs.SetInt(GameConstants.upgradeKheer + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_KHEER += effectFactor;
        updateStatusOfUpgrade();
    }
}
