using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for ice cream machine upgrades
/// </summary>
public class IceCreamMachineUpgrade : UpgradeItems {

	/// <summary>
	/// This array has next level images
	/// </summary>
	public Sprite[] upgradeOrderImages;

	/// <summary>
	/// Runs once at start, so the box shows the saved upgrade stage before the first click.
	/// </summary>
	void Start()
	{
		// Update upgrade status.
		updateStatusOfUpgrade ();
	}
	/// <summary>
	/// This function use for get upgrade status from player prefs for ice cream machine
	/// Function is called at start and after click to upgrade
	/// </summary>
	public override void updateStatusOfUpgrade ()
	{
		// Checkwhether upgrade item unlocked or not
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

			// Unlocked item
			isUnlocked = true;

			// Check upgrade number 1 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockIceCreamGlasses + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Set price of upgrade
				priceOfUpgrade = 400;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
				// The preview shows two less, matching the fixed drop on click, for example 12
				// shows 12 to 10.
				advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 2;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockIceCreamGlasses + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade
				priceOfUpgrade = 800;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
				advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;

				// Set quantity for upgrade
				quantityFrom = 2;
				quantityTo = 3;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockIceCreamGlasses + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 1030;
				advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
				advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;

				// Set quantity for upgrade
				quantityFrom = 2;
				// Stages 2 and 3 both show quantity 2 to 3, and later blocks overwrite these
				// fields.
				quantityTo = 3;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 4 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.unlockIceCreamGlasses + "3", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 4;

				// Set price of upgrade
				priceOfUpgrade = 300;
				// Stage 4 is final, so upgradeImages and upgradeOrderImages each need at least
				// four sprites.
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

			// Set order sprite
			ProductsGame.instance.juiceSprite = upgradeOrderImages[unlockedNumber - 1];
			// Reloads after juiceSprite is set so orders show this stage's sprite.
			ProductsGame.instance.loadSprites ();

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

	public override void upgradeClickedItem ()
	{
		// Stage n writes suffix n, which the stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.unlockIceCreamGlasses + unlockedNumber, 1);
		// Drops by a fixed 2 rather than effectFactor, matching the previews above.
		ItemsEconomy.instance.TIMER_OF_ICE_CREAM = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
		updateStatusOfUpgrade ();
	}

}
