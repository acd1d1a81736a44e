using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for cupcake upgrades
/// </summary>
public class CupCakeUpgrade : UpgradeItems {


	/// <summary>
	/// Runs once at start, so the box shows the saved upgrade stage before the first click.
	/// </summary>
	void Start()
	{
		// Update upgrade status.
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for get upgrade status from player prefs for cup cake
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
			if (PlayerPrefs.GetInt (GameConstants.cupCakeUpgraded + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;
				// Set price of upgrade
				 priceOfUpgrade = 500;

				// Advantage section, based on interface order
				advantageFrom = 7;
				// These ranges are fixed numbers, not read from ItemsEconomy, so they do not
				// follow any economy value.
				advantageTo = 15;
				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 1;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.cupCakeUpgraded + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;
				// Set price of upgrade
				priceOfUpgrade = 800;

				// Advantage section, based on interface order
				advantageFrom = 15;
				advantageTo = 23;

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 1;
				// Stage blocks run in order and each later one overwrites the earlier fields, so
				// the highest saved stage wins.
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.cupCakeUpgraded + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;
				// Set price of upgrade
				priceOfUpgrade = 950;

				// Advantage section, based on interface order
				advantageFrom = 23;
				advantageTo = 30;

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 1;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 4 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.cupCakeUpgraded + "3", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 4;

				// Set price of upgrade
				priceOfUpgrade = 1200;
				// Stage 4 is final, so upgradeImages needs at least four sprites.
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
	/// Saves only the stage flag; no ItemsEconomy value changes on this click.
	/// </summary>
	public override void upgradeClickedItem ()
	{
		// Save upgrade status
		PlayerPrefs.SetInt (GameConstants.cupCakeUpgraded + unlockedNumber, 1);
		// Stage n writes suffix n, which the stage n+1 check reads on this refresh.
		updateStatusOfUpgrade ();
	}

}
