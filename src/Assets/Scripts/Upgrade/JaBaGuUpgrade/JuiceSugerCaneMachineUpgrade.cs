/*
 * Runs a three-tier upgrade for the sugar cane juice machine that lowers its timer and swaps the
 * glass sprite. Start calls updateStatusOfUpgrade, which first checks the level-41 flag. It then
 * walks the glass flags in order, picking the tier's glass sprite and, from tier 2 on, passing it
 * to the linked SugerCaneJuiceCoinsUpgrade. changeStatusOfUpgradeItem updates this button and
 * ProductsGame's glass sprite and calls recommendOption. upgradeClickedItem stores the tier flag,
 * lowers the machine timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class JuiceSugerCaneMachineUpgrade : UpgradeItems
{
    /// <summary>
    /// Receives the chosen glass sprite at tiers 2 and 3 through changeGlassUpgradeImages.
    /// </summary>
    public SugerCaneJuiceCoinsUpgrade juiceCoinsUpgrade;

    /// <summary>
    /// Holds the glass sprite picked for the current tier from upgradedGlassImages.
    /// </summary>
    public Sprite upgradedGlass;
    /// <summary>
    /// Read at indexes 0 to 2 by tier, so it needs at least three entries.
    /// </summary>
    public Sprite[] upgradedGlassImages;
    public Sprite[] upgradeOrderImages;
    // Use this for initialization
    void Start()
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
            if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "0", 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 5000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;
                // Preview from the live timer: a machine timer of 6 shows as 6 to 5, the same drop
                // that effectFactor 1 applies on purchase.
                advantageTo = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                // Tier 1 stores index 0 but does not pass it to juiceCoinsUpgrade.
                upgradedGlass = upgradedGlassImages[0];
                changeStatusOfUpgradeItem(false);
                

            }
            if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 13500;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedGlass = upgradedGlassImages[1];
                // The glass is handed over before changeStatusOfUpgradeItem refreshes this button
                // and calls recommendOption.
                juiceCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(false);
                

            }
            // Without else, a stored suffix-2 flag overrides tier 2 in the same call, so
            // juiceCoinsUpgrade receives glass index 1 and then index 2.
            if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "2", 0) == 1)
            {

                unlockedNumber = 3;
                priceOfUpgrade = 300;
                upgradedGlass = upgradedGlassImages[2];
                juiceCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(true);
                
            }

        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Puts the tier's order glass sprite into ProductsGame and reloads its sprites, so
            // orders use the upgraded glass.
            ProductsGame.instance.sugerCaneJuiceGlass = upgradeOrderImages[unlockedNumber - 1];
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
        PlayerPrefs.SetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + unlockedNumber, 1);
        // Only the machine timer changes here, by effectFactor 1 per tier bought. No burning timer
        // is adjusted, unlike in the stove upgrades.
        ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE -= effectFactor;
        updateStatusOfUpgrade();

        
    }




}
