/*
 * Drives the onion plate shop button through two paid tiers and a finished state, using only saved
 * PlayerPrefs flags and the inherited display fields. updateStatusOfUpgrade picks the tier,
 * changeStatusOfUpgradeItem updates the button, and upgradeClickedItem saves the bought tier and
 * refreshes. This class changes no ItemsEconomy value. The tiers set only the price and a quantity
 * display going from 1 to 2, then from 2 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnionPlatesUpgrade : UpgradeItems {



    // Use this for initialization
    void Start () {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        // The item stays locked while the level key ending in 1 reads 0, which is also the result
        // for a missing key.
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

            // These are separate ifs, so later tiers overwrite this one. upgradeClickedItem never
            // writes the key ending in 0, so this block runs on each unlocked refresh.
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate+0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 2000;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + 1) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 3000;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + 2) == 1)
            {

                // A final price of 600 is set, but the completed branch hides the coin text, so it
                // is not displayed.
                unlockedNumber = 3;
                priceOfUpgrade = 600;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {

        if (isUnlocked)
        {
            // Indexed by unlockedNumber - 1, so upgradeImages needs at least three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the button stops any purchase past the last tier.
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
        // Saving the flag and refreshing is the whole purchase here. For example, buying tier 1
        // writes the key ending in 1, and the refresh moves the button to tier 2 at 3000.
        PlayerPrefs.SetInt(GameConstants.unlockOnionPlate + unlockedNumber.ToString(), 1);
        updateStatusOfUpgrade();
    }
}
