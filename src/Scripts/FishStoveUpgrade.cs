using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for fish stove upgrades
/// </summary>
public class FishStoveUpgrade : UpgradeItems {

	// Upgrade is started
	void Start()
	{
		// Update upgrade status.
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for get upgrade status from player prefs for fish stove
	/// Function is called at start and after click to upgrade
	/// </summary>
	public override void updateStatusOfUpgrade ()
	{
		// Check whether upgrade item unlocked or not
		if (PlayerPrefs.GetInt (GameConstants.levelNumber + 1, 0) == 0) {

			// Unlock conditions are hold.
			unlockLevelNumber = 1;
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
			if (PlayerPrefs.GetInt (GameConstants.unlockFishStoves + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Some items are activte. If first upgrade is selected first of them will be false
				if (upgradeItemsManager.levelManager.levelNumber == 5 && PlayerPrefs.GetInt (GameConstants.unlockFishStoves + unlockedNumber, 0) == 0) {

					// Activate coins animation
					transform.GetChild (transform.childCount - 1).gameObject.SetActive (true);
					// Get current available coins
					priceOfUpgrade = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7;
				} else {

				// Normal first-stage price. On level 5 while the stage-1 key is unset, the price
				// is seven below the total coins, for example 60 coins gives 53.
				priceOfUpgrade = 200;
				}

				// Set effect factor
				advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
				// The preview shows the cooking timer one lower, matching the effectFactor
				// subtracted on click.
				advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE - 1;
				effectFactor = 1;

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 2;

				// Change asset status
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockFishStoves + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade and effect factor
				priceOfUpgrade = 800;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
				advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE - 1;
				effectFactor = 1;

				// Change previous stove to new one
				quantityFrom = 2;
				// Later stage blocks overwrite these fields, so the highest saved stage decides
				// what is shown.
				quantityTo = 3;

				// Change asset status.
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockFishStoves + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 300;

				// Final stage: the button is disabled, so no further click reaches
				// upgradeClickedItem through it.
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
		// Prevent activation
		transform.GetChild (transform.childCount - 1).gameObject.SetActive (false);
		// Stage n writes suffix n, which the stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.unlockFishStoves + unlockedNumber, 1);
		ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE -= effectFactor;
		// The burning timer rises by effectFactor + 2 while cooking drops by effectFactor, for
		// example cooking 8 and burning 5 become 7 and 8.
		ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE += effectFactor + 2;

		// Refresh after the save so the next stage block is entered.
		updateStatusOfUpgrade ();
	}

}
