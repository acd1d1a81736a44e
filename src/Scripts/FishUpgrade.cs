using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for fish upgrade
/// </summary>
public class FishUpgrade : UpgradeItems {

	/// <summary>
	/// This array has next level sprite images for different upgrade type
	/// </summary>
	public Sprite[] upgradeOrderImages;
	/// <summary>
	/// This field assigned square plate
	/// </summary>
	public Sprite squarePlate;

	// Start function is use for update item status
	void Start()
	{
		// Update item status
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for get upgrade status from player prefs for fish upgrade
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
			if (PlayerPrefs.GetInt (GameConstants.meatFishUpgraded + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Set price of upgrade
				priceOfUpgrade = 300;
				advantageFrom = ItemsEconomy.instance.PRICE_OF_FISH;
				advantageTo = ItemsEconomy.instance.PRICE_OF_FISH + 2;
				quantityFrom = 1;
				quantityTo = 1;
				// PRICE_OF_FISH rises by this on click, matching the preview, for example 10 shows
				// 10 to 12.
				effectFactor = 2;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.meatFishUpgraded + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade
				priceOfUpgrade = 800;
				advantageFrom = ItemsEconomy.instance.PRICE_OF_FISH;
				advantageTo = ItemsEconomy.instance.PRICE_OF_FISH + 2;
				quantityFrom = 1;
				quantityTo = 1;
				effectFactor = 2;
				// Later stage blocks overwrite these fields, so the highest saved stage decides
				// what is shown.
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.meatFishUpgraded + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 1100;

				// Final stage; besides the finish state it also swaps the fish plate sprite.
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
			ProductsGame.instance.fishSprite = upgradeOrderImages[unlockedNumber - 1];

			// if all unlock conditions hold, enable coins animation and change price info.
			if (status) {

				// Set before loadSprites below so orders pick up the square plate.
				ProductsGame.instance.fishPlateSprite = squarePlate;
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

			// Update sprite
			ProductsGame.instance.loadSprites ();

			// Check whether upgrade item is suggested or not
			upgradeItemsManager.recommendOption (this);
		}
	}

	public override void upgradeClickedItem ()
	{
		// Stage n writes suffix n, which the stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.meatFishUpgraded + unlockedNumber, 1);
		// Raises the fish price before the refresh, so the next preview starts from the new price.
		ItemsEconomy.instance.PRICE_OF_FISH += effectFactor;
		updateStatusOfUpgrade ();
	}

}
