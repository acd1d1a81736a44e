using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for glass unlock
/// </summary>
public class GlassCoinsUpgrade : UpgradeItems {
	// Start function is use for update item status
	void Start()
	{
		// Update item status
		updateStatusOfUpgrade ();
	}

	/// <summary>
	/// This function use for get upgrade status from player prefs for glass upgrade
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
			if (PlayerPrefs.GetInt (GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Set price of upgrade
				priceOfUpgrade = 600;
				advantageFrom = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
				advantageTo = ItemsEconomy.instance.PRICE_OF_COLD_DRINK + 2;
				// PRICE_OF_COLD_DRINK rises by this on click, matching the preview, for example 6
				// shows 6 to 8.
				effectFactor = 2;

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 1;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade
				priceOfUpgrade = 900;

				// Effect factor
				advantageFrom = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
				advantageTo = ItemsEconomy.instance.PRICE_OF_COLD_DRINK + 2;
				effectFactor = 2;

				changeStatusOfUpgradeItem (false);

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 1;
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 200;

				// Final stage; the price set above is not written to coinsInfoText, because the
				// final branch hides that text.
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
	/// This function change glass images.
	/// </summary>
	/// <param name="glass">Glass.</param>
	public void changeGlassUpgradeImages(Sprite glass)
	{
		// Update image
		transform.GetComponent<Image> ().sprite = glass;
		// Every upgradeImages entry becomes the same sprite, so every later stage shows this
		// glass.
		for (int a = 0; a < upgradeImages.Length; a++) {
			upgradeImages [a] = glass;
		}

		// The refresh re-reads the box sprite from upgradeImages, which now holds only the glass
		// sprite.
		updateStatusOfUpgrade ();
	}
		
	public override void upgradeClickedItem ()
	{
		// Raises the drink price by effectFactor, two per stage.
		ItemsEconomy.instance.PRICE_OF_COLD_DRINK += effectFactor;
		// The key joins two constants and the stage number; stage n writes the suffix that the
		// stage n+1 check reads.
		PlayerPrefs.SetInt (GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + unlockedNumber, 1);
		updateStatusOfUpgrade ();
	}

}
