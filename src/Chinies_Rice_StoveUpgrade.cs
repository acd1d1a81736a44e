/*
 * Controls the shop button for three tiers of the rice stove upgrade, with progress stored as
 * PlayerPrefs flags. updateStatusOfUpgrade, called from Start and after each purchase, shows a
 * locked box or selects the highest bought tier and hands it to changeStatusOfUpgradeItem. That
 * method redraws the button and notifies upgradeItemsManager. Each purchase shortens the stove's
 * cooking timer and lengthens its burning timer in ItemsEconomy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chinies_Rice_StoveUpgrade : UpgradeItems
{
    // Use this for initialization
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // A flag of 0, the default for an unsaved key, leaves the item locked with only boxImage
        // shown.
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

            // Blocks run top to bottom and later matches overwrite earlier ones, so the highest
            // saved tier decides the final state. The "0" key is not written by
            // upgradeClickedItem, so this block runs on each unlocked refresh.
            if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 400;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                // quantityFrom/To only describe the change for display; tier 1 shows 1 to 2 and
                // tier 2 shows 2 to 3.
                quantityTo = 2;

                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 900;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;

                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // At tier 3 the button is completed and the price is hidden, so priceOfUpgrade is
                // not shown.
                priceOfUpgrade = 300;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // This item only swaps its own button sprite; it sets no order sprite in ProductsGame.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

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
        // Saves the flag for the current tier, so the refresh below advances the button.
        PlayerPrefs.SetInt(GameConstants.unlock_Chinies_Rice_Stoves + unlockedNumber, 1);

        ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE -= effectFactor;
        // The cooking timer drops by effectFactor and the burning timer rises by effectFactor + 2.
        // With effectFactor 1, cooking 10 becomes 9 and burning 5 becomes 8.
        ItemsEconomy.instance.TIMER_OF_BURNING_CHINIES_RICE_STOVE += effectFactor + 2;

        updateStatusOfUpgrade();
    }
}
