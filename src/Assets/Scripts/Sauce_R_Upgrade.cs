/*
 * Runs the shop tile for a three-tier sauce upgrade stored under unlockSauce keys in PlayerPrefs.
 * updateStatusOfUpgrade checks a level key, then picks the tier, price and sauce price before and
 * after. changeStatusOfUpgradeItem then updates the tile and the recommendation. loadOrderImages
 * sets ProductsGame.Rice_S_Sprite from one of three sets, chosen by the saved meatFishUpgraded
 * tier. A purchase saves the tier and adds effectFactor to ItemsEconomy.PRICE_OF_SAUCE.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sauce_R_Upgrade : UpgradeItems {
	public Sprite[] upgradeOrder0Images;
	public Sprite[] upgradeOrder1Images;
	public Sprite[] upgradeOrder2Images;

	void Start () {
		updateStatusOfUpgrade();
	}
	
	public override void updateStatusOfUpgrade(){
		// While the key built from levelNumber and 7 reads 0, the tile is a closed box with no
		// price.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber+7) == 0) {
			unlockLevelNumber = 6;
			priceInfo.SetActive(false);
			GetComponent<Image>().sprite = boxImage;
			isUnlocked = false;
		}
		else {
			isUnlocked = true;
				if(PlayerPrefs.GetInt(GameConstants.unlockSauce+"0",0) == 0){
					unlockedNumber = 1;
					priceOfUpgrade = 600;
					advantageFrom = ItemsEconomy.instance.PRICE_OF_SAUCE;
					advantageTo = ItemsEconomy.instance.PRICE_OF_SAUCE + 1;
					effectFactor = 1;
					quantityFrom = 1;
					quantityTo = 1;
					changeStatusOfUpgradeItem(false);
				}
				// A later match overwrites the earlier tier, so the highest saved key decides the
				// tile's state.
				if(PlayerPrefs.GetInt(GameConstants.unlockSauce+"1",0)==1){
					unlockedNumber = 2;
					priceOfUpgrade = 1000;
					advantageFrom = ItemsEconomy.instance.PRICE_OF_SAUCE;
					advantageTo = ItemsEconomy.instance.PRICE_OF_SAUCE + 1;
					effectFactor = 1;
					quantityFrom = 1;
					quantityTo = 1;
					changeStatusOfUpgradeItem(false);
				}
				if(PlayerPrefs.GetInt(GameConstants.unlockSauce+"2",0)==1){
					unlockedNumber = 3;
					priceOfUpgrade = 1100;
					changeStatusOfUpgradeItem(true);
				}
			}
	}
	
	private void changeStatusOfUpgradeItem(bool status){
		
		if (isUnlocked) {
			transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
			loadOrderImages(unlockedNumber);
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
		PlayerPrefs.SetInt(GameConstants.unlockSauce + unlockedNumber.ToString(),1);
		// With effectFactor 1, a sauce price of 2 becomes 3, matching the advantageTo shown.
		ItemsEconomy.instance.PRICE_OF_SAUCE += effectFactor;
		updateStatusOfUpgrade();
	}

	void loadOrderImages(int unlockNum){		
		
		// Fish tier 2 takes precedence over tier 1, and with neither saved the base set is used;
		// unlockNum - 1 indexes each set.
		if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded+"2") == 1){
			ProductsGame.instance.Rice_S_Sprite = upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
		}
		else if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded+"1") == 1){
			ProductsGame.instance.Rice_S_Sprite = upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
		}
		else{
			ProductsGame.instance.Rice_S_Sprite = upgradeOrder0Images[unlockNum - 1];
			ProductsGame.instance.loadSprites();
		}
	}
}
