using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrades are saved under unlockLettuce keys. Unlocking reads the levelNumber key with suffix 4,
/// and unlockLevelNumber is 3.
/// </summary>
public class Fries_L_Upgrade : UpgradeItems {
	/// <summary>
	/// This array has next level sprite images
	/// </summary>
	public Sprite[] upgradeOrder0Images;
	/// <summary>
	/// This array has next level sprite images
	/// </summary>
	public Sprite[] upgradeOrder1Images;
	/// <summary>
	/// This array has next level sprite images
	/// </summary>
	public Sprite[] upgradeOrder2Images;

	void Start()
	{
		// Update upgrade status.
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for get upgrade status from player prefs for Fries item
	/// Function is called at start and after click to upgrade
	/// </summary>
	public override void updateStatusOfUpgrade ()
	{
		// Check whether upgrade item unlocked or not
		if (PlayerPrefs.GetInt (GameConstants.levelNumber + 4, 0) == 0) {

			// Unlock conditions are hold.
			unlockLevelNumber = 3;
			// Disable price info 
			priceInfo.SetActive (false);
			// Assign box sprite
			GetComponent<Image> ().sprite = boxImage;
			// Item unlocked or not
			isUnlocked = false;
		} else {

			// Item unlocked
			isUnlocked = true;

			// Check upgrade number 1 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockLettuce + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Set price of upgrade
				priceOfUpgrade = 400;
				advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD;
				// The preview shows a rise of one, matching the effectFactor added on click, for
				// example 5 shows 5 to 6.
				advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD + 1;

				effectFactor = 1;

				quantityFrom = 1;
				quantityTo = 1;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockLettuce + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade
				priceOfUpgrade = 700;
				advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD;
				advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD + 1;
				effectFactor = 1;

				quantityFrom = 1;
				quantityTo = 1;
				// Later stage blocks overwrite these fields, so the highest saved stage decides
				// what is shown.
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockLettuce + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 1100;

				// Final stage, so all three upgradeOrder arrays need at least three sprites.
				changeStatusOfUpgradeItem (true);
			}
		}
	}

	// Change asset status based on unlock status of item
	private void changeStatusOfUpgradeItem(bool status)
	{
		// If item unlocked make next work
		if (isUnlocked) {

			// update box sprite
			transform.GetComponent<Image> ().sprite = upgradeImages[unlockedNumber -1 ];
			// The order sprite depends on both this stage and the fish upgrade stage.
			loadOrderImages (unlockedNumber);
			// if all unlock conditions hold, enable coins animation and change price info.
			if (status) {

				priceInfo.SetActive (false);
				finishUpgradeImage.gameObject.SetActive (true);
				coinsInfoText.gameObject.SetActive (false);
				GetComponent<Button> ().enabled = false;
				isUpgradedComplete = true;
			} else {

				priceInfo.SetActive (true);
				finishUpgradeImage.gameObject.SetActive (false);
				coinsInfoText.gameObject.SetActive (true);
				coinsInfoText.text = priceOfUpgrade + "";
				isUpgradedComplete = false;
			}

			// Check whether upgrade item is suggested or not
			upgradeItemsManager.recommendOption (this);
		}
	}

	/// <summary>
	/// This function use for save upgraded status and update info
	/// /// </summary>	
	public override void upgradeClickedItem ()
	{
		// Stage n writes suffix n, which the stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.unlockLettuce + unlockedNumber, 1);
		// The salad price rises by effectFactor, one per stage.
		ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD += effectFactor;
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for load orders sprite
	/// </summary>
	/// <param name="unlockNum">This parameter use for assign sprite</param>
	private void loadOrderImages(int unlockNum)
	{
		// Load order sprite based on fish upgrade status
		if(PlayerPrefs.GetInt (GameConstants.meatFishUpgraded + "2", 0) == 1){

			// The fish stage-3 key is checked before the stage-2 key because both can be set, so
			// the highest fish stage picks the array.
			ProductsGame.instance.fries_L_Sprite = upgradeOrder2Images[unlockNum - 1];
			ProductsGame.instance.loadSprites ();
		}else if(PlayerPrefs.GetInt (GameConstants.meatFishUpgraded + "1", 0) == 1){

			ProductsGame.instance.fries_L_Sprite = upgradeOrder1Images[unlockNum - 1];
			ProductsGame.instance.loadSprites ();
		}else{

			ProductsGame.instance.fries_L_Sprite = upgradeOrder0Images[unlockNum - 1];
			ProductsGame.instance.loadSprites ();
		}
	}

}
