/*
 * Drives a shop tile for a three-tier quantity upgrade that only writes PlayerPrefs flags and
 * changes no ItemsEconomy value. updateStatusOfUpgrade picks the tier from the flags, and
 * changeStatusOfUpgradeItem sets the tile's sprite, price text and button. upgradeClickedItem
 * saves the next flag and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DosaPlatesUpgrade : UpgradeItems
{

    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // Until the level key with "1" appended is set, the tile shows the box sprite and no
        // price.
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
            if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 2500;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            // Plain ifs let later flags overwrite earlier fields. Flag "1" moves the tile to tier
            // 2 (quantity 2 to 3), and flag "2" moves it to the finished tier 3.
            if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 4000;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // This price is never displayed, because the finished branch hides the price label
                // and leaves its text unchanged.
                priceOfUpgrade = 600;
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
    public override void upgradeClickedItem()
    {
        // The flag suffix is the current tier, so buying tier 1 writes "1" and buying tier 2
        // writes "2".
        PlayerPrefs.SetInt(GameConstants.unlockDosaPlates + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
