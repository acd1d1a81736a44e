/*
 * Drives the instant-cook boost button. Start reads the stored count and an unlock flag. A click
 * then uses a boost, opens the boosts dialog, shows the unlock requirement, or undoes an active
 * boost. The instantOfStoves preference marks the boost as active: boostItem sets it to 1, and
 * Start and unBoostItem clear it.
 */
using UnityEngine;
public class StoveInstantBoost : Boosts
{
	void Start ()
	{

		numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
		if (numberOfBoostsAvailable == 0) {
			// With none left the label shows "+" instead of 0, and the same click opens the boosts
			// dialog.
			textForNumberOfBoosts.text = "+";
		} else {
			
			textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString ();
		}	


		if (PlayerPrefs.GetInt (GameConstants.levelNumber + 12, 0) == 1) {
			
			
			// The first unlocked session marks the tutorial as shown and moves the hand to this
			// button. isFirstTry is later passed to the boosts dialog.
			if (PlayerPrefs.GetInt (GameConstants.instantCookBoostFirstUse, 0) == 0) {
				PlayerPrefs.SetInt (GameConstants.instantCookBoostFirstUse, 1);
				Tutorial.instance.MoveHandOnPositionAndClick (gameObject);
				isFirstTry = true;
			} else {
				isFirstTry = false;
			}

			transform.GetComponent<UnityEngine.UI.Image> ().color = new Color (1f, 1f, 1f, 1f);
			unlocked = true;
			transform.GetChild (1).gameObject.SetActive (true);

		} else {
			unlocked = false;		
		}	
		// Cleared on every start, so the boost is off until clicked.
		PlayerPrefs.SetInt (GameConstants.instantOfStoves, 0);

	}


	public override void clickOnBoost ()
	{
		SoundManager._instance.buttonSound(0.3f);	
		if (!once) {
			SoundManager._instance.PlayThis(SoundManager._instance.instantCook,1f);
			once=true;
		}
		Tutorial.instance.offTutorial ();
		if (!isBuy) {
			if (unlocked) {
				if (numberOfBoostsAvailable > 0) {
					boostItem ();
					CustomAnalytics.log_select_content ("instantcook_boost_enable", AnalyticsConstants.instantcook_boost_id);

				} else {
					boostsManager.clickOnBoosts (gameObject, isFirstTry);
					CustomAnalytics.logDesignEvent ("instantcook_boost_dialog_open");
				}
			} else {
				boostsManager.showInformation (unlockReqString);
			}
		} else {
			unBoostItem ();
			CustomAnalytics.log_select_content ("instantcook_boost_disable", AnalyticsConstants.instantcook_boost_id);

		}


	}

	public override void boostItem ()
	{
		PlayerPrefs.SetInt (GameConstants.instantOfStoves, 1);
		ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_INSTANT_COOK (1);
		boostItemCommon ();
		CustomAnalytics.log_select_content ("instantcook_boost_purchased", AnalyticsConstants.instantcook_boost_id);
	}

	public override void unBoostItem ()
	{
		// Passes 1 to the count setter, then re-reads the count so the local copy matches storage.
		ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
		numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
		PlayerPrefs.SetInt (GameConstants.instantOfStoves, 0);
		unBoostItemCommon ();
	}
}
