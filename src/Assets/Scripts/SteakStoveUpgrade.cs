/*
 * Runs the shop tile for a three-tier patty stove upgrade stored under unlockPattyStoves keys in
 * PlayerPrefs. updateStatusOfUpgrade picks the tier, the price, the cooking timer before and
 * after, and the stove count. changeStatusOfUpgradeItem then updates the tile and the manager's
 * recommendation. A purchase shortens the cooking timer and lengthens the burning timer in
 * ItemsEconomy, then reads the state again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SteakStoveUpgrade : UpgradeItems {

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
			if(PlayerPrefs.GetInt(GameConstants.unlockPattyStoves+"0",0) == 0){
				unlockedNumber = 1;
				// On level 3, while tier 1 is unsaved, the last child is shown and the price is
				// the coin total minus 8; for example, 50 coins gives 42. Otherwise the price is
				// 100.
				if (upgradeItemsManager.levelManager.levelNumber == 3 && PlayerPrefs.GetInt(GameConstants.unlockPattyStoves+unlockedNumber,0) == 0)
				{
					transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
					priceOfUpgrade = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 8;
				}
				else
				{
					priceOfUpgrade = 100;
				}
				advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE;
				advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE - 1;
				effectFactor = 1;
				quantityFrom = 1;
				quantityTo = 2;
				changeStatusOfUpgradeItem(false);
			}
			// Later checks overwrite earlier ones, so the highest saved tier wins.
			if(PlayerPrefs.GetInt(GameConstants.unlockPattyStoves+"1",0)==1){
				unlockedNumber = 2;
				priceOfUpgrade = 800;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE;
				advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE - 1;
				effectFactor = 1;
				quantityFrom = 2;
				quantityTo = 3;
				changeStatusOfUpgradeItem(false);
			}
			if(PlayerPrefs.GetInt(GameConstants.unlockPattyStoves+"2",0)==1){
				unlockedNumber = 3;
				priceOfUpgrade = 300;
				changeStatusOfUpgradeItem(true);
			}
		}
	}
	
	private void changeStatusOfUpgradeItem(bool status){
		if (isUnlocked) {
			transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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
		// Hides the level-3 child before saving the tier and changing the timers.
		transform.GetChild(transform.childCount- 1).gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameConstants.unlockPattyStoves + unlockedNumber.ToString(),1);
		ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE -= effectFactor;
		// With effectFactor 1, cooking drops by 1 and burning rises by 3; for example, 6 and 10
		// become 5 and 13.
		ItemsEconomy.instance.TIMER_OF_BURNING_PATTY_STOVE += effectFactor + 2;
		updateStatusOfUpgrade();
	}
}
