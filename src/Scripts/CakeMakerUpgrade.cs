using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class use for Cake maker upgrades
/// </summary>
public class CakeMakerUpgrade: UpgradeItems {

	/// <summary>
	/// This object has referrence for CakeCoinUpgrade object
	/// </summary>
	public CakeCoinsUpgrade cakeCoinsUpgrade;
	/// <summary>
	/// This field has referrence for upgraded cake
	/// </summary>
	public Sprite upgradedCake;
	/// <summary>
	/// This array has upgraded cake images. Sprites from  this array assign to upgradedCake field
	/// </summary>
	public Sprite[] upgradedCakeImages;
	/// <summary>
	/// This array has images for next levels. Based on order type Game Manager assign one sprite among them.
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
	/// This function use for get upgrade status from player prefs for cake maker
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
			if (PlayerPrefs.GetInt (GameConstants.upgradeCakeMaker + "0", 0) == 0) {

				// Set unlocked number
				unlockedNumber = 1;

				// Some items are active. If first upgrade is selected first of them will be false
				if (upgradeItemsManager.levelManager.levelNumber == 7 && PlayerPrefs.GetInt (GameConstants.upgradeCakeMaker + unlockedNumber , 0) == 0) {

					// Activate coins animation
					transform.GetChild (transform.childCount - 1).gameObject.SetActive (true);
					// Get current available coins
					priceOfUpgrade = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10;
				} else {

					// Normal first-stage price. The branch above applies only on level 7 while the
					// stage-1 key is unset, and there the price is ten below the player's total
					// coins, for example 250 coins gives 240.
					priceOfUpgrade = 300;
				}

				// Set effect factor
				advantageFrom = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING;
				// The preview matches the drop applied on click, for example a timer of 10 shows
				// 10 to 9.
				advantageTo = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING - 1;
				// upgradeClickedItem subtracts this from TIMER_OF_CAKE_MAKING, so it must stay
				// equal to the gap between advantageFrom and advantageTo.
				effectFactor = 1;

				// Set quantity for upgrade
				quantityFrom = 1;
				quantityTo = 2;

				// Set upgraded cake
				upgradedCake = upgradedCakeImages [0];

				// Change asset status
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 2 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.upgradeCakeMaker + "1", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 2;

				// Set price of upgrade and effect factor
				priceOfUpgrade = 1100;
				// Stage blocks run in order and each later one overwrites the fields set before
				// it, so the highest saved stage decides the final state.
				advantageFrom = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING;
				advantageTo = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING - 1;
				effectFactor = 1;

				// Change previous cake to new one
				quantityFrom = 2;
				quantityTo = 3;

				// Set upgraded cake
				upgradedCake = upgradedCakeImages [1];
				// Passes this stage's cake sprite on to the linked cakeCoinsUpgrade.
				cakeCoinsUpgrade.changeGlassUpgradeImages (upgradedCake);

				// Change asset status.
				changeStatusOfUpgradeItem (false);
			}

			// Check upgrade number 3 is completed or not
			if (PlayerPrefs.GetInt (GameConstants.upgradeCakeMaker + "2", 0) == 1) {

				// Set unlocked number
				unlockedNumber = 3;

				// Set price of upgrade
				priceOfUpgrade = 300;

				// Change previous cake to new one
				upgradedCake = upgradedCakeImages [2];

				// The third stage reads upgradedCakeImages[2], so that array needs at least three
				// sprites.
				cakeCoinsUpgrade.changeGlassUpgradeImages (upgradedCake);
			
				// True marks the last stage: the button is disabled and the price text is hidden.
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
			ProductsGame.instance.cakeSprite = upgradeOrderImages[unlockedNumber - 1];
			// Reloads after cakeSprite is set so orders show this stage's sprite.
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

	/// <summary>
	/// Hides the last child, the coins animation shown on level 7, so it must be the final child
	/// and at least one child must exist.
	/// </summary>
	public override void upgradeClickedItem ()
	{
		// Prevent activation
		transform.GetChild (transform.childCount - 1).gameObject.SetActive (false);
		// Stage n writes the key with suffix n, which the stage n+1 check reads, for example stage
		// 1 writes suffix "1".
		PlayerPrefs.SetInt (GameConstants.upgradeCakeMaker + unlockedNumber, 1);
		ItemsEconomy.instance.TIMER_OF_CAKE_MAKING -= effectFactor;
		// Must follow the save and the timer change so the refresh enters the next stage block.
		updateStatusOfUpgrade ();
	}
		
}
