using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for fish plates upgrades
/// </summary>
public class FishPlatesUpgrade : UpgradeItems {

	/// <summary>
	/// Runs once at start, so the box shows the saved upgrade stage before the first click.
	/// </summary>
	void Start()
	{
		// Update upgrade status.
		updateStatusOfUpgrade ();
	}
	/// <summary>
	/// This function use for get upgrade status from player prefs for fish plates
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
			if (PlayerPrefs.GetInt (GameConstants.unlockFishPlates + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Some items are active. If first upgrade is selected first of them will be false
				if (upgradeItemsManager.levelManager.levelNumber == 6 && PlayerPrefs.GetInt (GameConstants.unlockFishPlates + unlockedNumber, 0) == 0) {

					// Activate coins animation
					transform.GetChild (transform.childCount - 1).gameObject.SetActive (true);
					// Get current available coins
					priceOfUpgrade = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 5;
				} else {

				// Normal first-stage price. On level 6 while the stage-1 key is unset, the price
				// is instead five below the total coins, for example 100 coins gives 95.
				priceOfUpgrade = 250;
				}

				// Set quantity for upgrade
				quantityFrom = 1;
				// This class sets no advantage range, only the quantity steps 1 to 2 and 2 to 3.
				quantityTo = 2;

				// Change asset status
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockFishPlates + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;
				// Set price of upgrade
				priceOfUpgrade = 550;

				// Set quantity for upgrade
				quantityFrom = 2;
				// Later stage blocks overwrite these fields, so the highest saved stage decides
				// what is shown.
				quantityTo = 3;

				// Change asset status
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockFishPlates + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;
				// Set price of upgrade
				priceOfUpgrade = 600;

				// Change asset status.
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
	/// Hides the last child, the coins animation, so it must be the final child and at least one
	/// child must exist.
	/// </summary>
	public override void upgradeClickedItem ()
	{
		// Prevent activation
		transform.GetChild (transform.childCount - 1).gameObject.SetActive (false);
		// Stage n writes suffix n, which the stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.unlockFishPlates + unlockedNumber, 1);
		// Refresh after saving so the next stage block is entered.
		updateStatusOfUpgrade ();
	}

}
