/*
 * Runs the shop tile for a three-tier juicer upgrade whose tiers are stored under
 * unlockJuiceGlasses keys in PlayerPrefs. updateStatusOfUpgrade picks the tier, the price, the
 * juicer timer before and after, and a glass sprite. changeStatusOfUpgradeItem then updates the
 * tile, the juice sprite in ProductsGame and the manager's recommendation. From tier 2 on, the
 * glass sprite is also passed to glassCoinsUpgrade. A purchase lowers ItemsEconomy.TIMER_OF_JUICER
 * by effectFactor and reads the state again.
 */
using UnityEngine;
using UnityEngine.UI;
public class JuicerMachineUpgrade : UpgradeItems {

	public GlassCoinsUpgrade glassCoinsUpgrade;
	public Sprite upgradedGlass;
	public Sprite[] upgradedGlassImages;
	public Sprite[] upgradeOrderImages;
	
	void Start () { 
		updateStatusOfUpgrade();
	}
	
	public override void updateStatusOfUpgrade(){
		if (PlayerPrefs.GetInt(GameConstants.levelNumber+1) == 0) {
			unlockLevelNumber = 1;
			priceInfo.SetActive(false);
			GetComponent<Image>().sprite = boxImage;
			isUnlocked = false;
		}
		else {
			isUnlocked = true;
			if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses+"0",0) == 0){
				unlockedNumber = 1;
				// On level 8, while tier 1 is not yet saved, the last child is shown and the price
				// follows the coin total minus 7; for example, 100 coins gives a price of 93.
				// Otherwise the price is 350.
				if (upgradeItemsManager.levelManager.levelNumber == 8 && PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses+unlockedNumber,0) == 0)
				{
					transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
					priceOfUpgrade = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7;
				}
				else
				{
					priceOfUpgrade = 350;
				}
				advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICER;
				advantageTo = ItemsEconomy.instance.TIMER_OF_JUICER - 1;
				effectFactor = 1;
				quantityFrom = 1;
				quantityTo = 2;
				upgradedGlass = upgradedGlassImages[0];
				changeStatusOfUpgradeItem(false);
			}
			// Later checks overwrite earlier ones, so the highest saved tier decides the sprite,
			// price and glass.
			if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses+"1",0)==1){
				unlockedNumber = 2;
				priceOfUpgrade = 1100;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICER;
				advantageTo = ItemsEconomy.instance.TIMER_OF_JUICER - 1;
				effectFactor = 1;
				quantityFrom = 2;
				quantityTo = 3;
				upgradedGlass = upgradedGlassImages[1];
				glassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
				changeStatusOfUpgradeItem(false);
			}
			if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses+"2",0)==1){
				unlockedNumber = 3;
				priceOfUpgrade = 300;
				upgradedGlass = upgradedGlassImages[2];
				glassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
				changeStatusOfUpgradeItem(true);
			}
		}
	}
	
	private void changeStatusOfUpgradeItem(bool status){
		if (isUnlocked) {
			transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
			ProductsGame.instance.juiceSprite = upgradeOrderImages[unlockedNumber - 1];
			ProductsGame.instance.loadSprites();
			if (status) {
				priceInfo.SetActive(false);
				finishUpgradeImage.gameObject.SetActive(true);
				coinsInfoText.gameObject.SetActive(false);
				GetComponent<Button>().enabled = false;
				isUpgradedComplete = true;
			} else {
					priceInfo.SetActive(true);
					finishUpgradeImage.gameObject.SetActive(false);
					coinsInfoText.gameObject.SetActive(true);
					coinsInfoText.text = priceOfUpgrade.ToString();
					isUpgradedComplete = false;
			}
			upgradeItemsManager.recommendOption(this);
		}
	}
	
	public override void upgradeClickedItem(){
		// Hides the last child shown in the level-8 case before the tier is saved and the state is
		// read again.
		transform.GetChild(transform.childCount- 1).gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameConstants.unlockJuiceGlasses + unlockedNumber.ToString(),1);
		// With effectFactor 1, a timer of 5 becomes 4, which matches the advantageTo shown before
		// the purchase.
		ItemsEconomy.instance.TIMER_OF_JUICER -= effectFactor;
		updateStatusOfUpgrade();
	}
}
