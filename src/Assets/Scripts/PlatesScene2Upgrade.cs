/*
 * Drives a shop tile for a three-tier quantity upgrade that only stores PlayerPrefs flags and
 * leaves ItemsEconomy alone. updateStatusOfUpgrade checks a level unlock and the tier flags, then
 * calls changeStatusOfUpgradeItem to set the sprite, price and button. upgradeClickedItem saves
 * the next flag and refreshes.
 */
using UnityEngine;

public class PlatesScene2Upgrade : UpgradeItems
{

	// Use this for initialization
	void Start ()
	{
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // Unlocking depends on the level key with "21" appended. While that key is unset,
        // unlockLevelNumber records 21 and the tile stays boxed.
        if(PlayerPrefs.GetInt(GameConstants.levelNumber + 21, 0) == 0)
        {
            unlockLevelNumber = 21;
            priceInfo.SetActive(false);
            GetComponent<UnityEngine.UI.Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            if(PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 300;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            // Because these are separate ifs, a set flag "1" overwrites the tier-1 fields with
            // tier 2 (price 550, quantity 2 to 3).
            if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 550;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            // Flag "2" wins over both earlier blocks and shows the finished state.
            if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "2", 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 600;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {
        if(isUnlocked)
        {
            transform.GetComponent<UnityEngine.UI.Image>().sprite = upgradeImages[unlockedNumber-1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<UnityEngine.UI.Button>().enabled = false;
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
        // Buying at tier 1 sets flag "1", and buying at tier 2 sets flag "2".
        PlayerPrefs.SetInt(GameConstants.unlockScene2Plates + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
