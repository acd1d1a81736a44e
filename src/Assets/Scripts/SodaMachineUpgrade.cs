/*
 * Drives a shop tile for a three-tier machine upgrade unlocked through the level key with "21"
 * appended. updateStatusOfUpgrade reads the tier flags, picks a glass sprite for the tier and,
 * from tier 2 on, pushes that sprite to the linked SodaGlassCoinsUpgrade, which refreshes itself.
 * changeStatusOfUpgradeItem sets this tile and replaces ProductsGame.instance.sodaSprite.
 * upgradeClickedItem saves the next flag, shortens the machine timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SodaMachineUpgrade : UpgradeItems
{

	/// <summary>
	/// The linked glass tile that receives the glass sprite. It must be assigned before a tier-2 or
	/// tier-3 refresh.
	/// </summary>
	public SodaGlassCoinsUpgrade sodaGlassCoinsUpgrade;
	/// <summary>
	/// The glass sprite for the current tier, chosen from upgradedGlassImages by tier.
	/// </summary>
	public Sprite upgradedGlass;
	/// <summary>
	/// Both arrays are read at indexes 0 to 2 and need at least three entries.
	/// </summary>
	public Sprite[] upgradedGlassImages, upgradeOrderImages;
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
            if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses+"0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 400;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE-1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                // At tier 1 the glass sprite is only stored, and the glass tile is not reskinned.
                upgradedGlass = upgradedGlassImages[0];
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 1000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_SODA_MACHINE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedGlass = upgradedGlassImages[1];
                // The glass tile is reskinned before this tile's own state is applied, and that
                // call also refreshes the glass tile.
                sodaGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
            {
                unlockedNumber = 3;
                // The finished tier's price is not written to the label, because the finished
                // branch hides it.
                priceOfUpgrade = 300;
                upgradedGlass = upgradedGlassImages[2];
                sodaGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber-1];
            // Each refresh of an unlocked tile reassigns the order sprite and then calls
            // loadSprites.
            ProductsGame.instance.sodaSprite = upgradeOrderImages[unlockedNumber-1];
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
                
        PlayerPrefs.SetInt(GameConstants.unlockSodaGlasses + unlockedNumber, 1);
        // Each purchase lowers the timer by 1. A timer of 6 becomes 5 after tier 1 and 4 after
        // tier 2.
        ItemsEconomy.instance.TIMER_OF_SODA_MACHINE -= effectFactor;
        updateStatusOfUpgrade();
    }
}
