/*
 * Runs an energy refill countdown that is saved to PlayerPrefs and restored on later runs.
 * calculateEnergy rebuilds minForCountDown and secForCountDown from the saved remaining seconds
 * minus the time elapsed, stops any running countdown, and calls showEnergy. showEnergy starts one
 * of two one-second coroutines depending on whether energy is zero, below energyBuyAndAdd or full.
 * When a countdown reaches zero, it clears the timer flags and calls setFullEnergy, which updates
 * energy and calls showEnergy again. The buy dialogue sets buyStatus, and the buy button reads it
 * to either spend gems or open the shop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EnergyHandler : MonoBehaviour {
	[Header ("Managers")]
	public MainMenuUI mainMenuUI;

	[Header ("GameObjects")]
	public GameObject energyBuyDialogue;
	public GameObject shopDialogue;
	public GameObject buyButtonOfBuyEnergy;

	[Header ("UI Elements")]
	public Image energyForShowOnBar;
	public Text textForEnergy;
	public Text textForEnergyTimer;
	public Text energyBuyInfo;
	public Text textForEnergyRefillTimer;
	public Text fullEnergyText;

	[Header ("Other Variables")]
	public int minForCountDown;
	[Header ("Other Variables")]
	public int secForCountDown;
	[Header ("Other Variables")]
	public int minDiffForAddingEnergytime;
	public int gemsPerEnergy;
	public long currentMiliSeconds;
	public long storedMiliSeconds;
	public long diffMiliSecondsForAddingEnergy;

	/// <summary>
	/// Set to 0 when the player can afford the refill and 1 when not. clickOnBuyEnergyDialogue sets
	/// it and clickOnBuyEnergyButton reads it.
	/// </summary>
	public int buyStatus;
	public int energyRefillTimer;
	/// <summary>
	/// Serves as both the energy cap and the first-run grant.
	/// </summary>
	public int energyBuyAndAdd;

	/// <summary>
	/// Holds the running countdown coroutine, which calculateEnergy and setFullEnergy stop before a
	/// new one starts.
	/// </summary>
	Coroutine energyRefillCoroutine;


	void Start () 
	{
		
	}

	public void calculateEnergy()
	{
		if (PlayerPrefs.GetInt (GameConstants.firstTimeGiveAssets, 0) == 0) {
			PlayerPrefs.SetInt (GameConstants.firstTimeGiveAssets, 1);
			ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = energyBuyAndAdd;
		}

		if (PlayerPrefs.GetInt (GameConstants.isTimerRunningForEnergy, 0) == 1) {
			string storedStringMiliSeconds      = PlayerPrefs.GetString (GameConstants.energyTimeInMiliSecondsToStore, (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond).ToString ());
			storedMiliSeconds            		= Convert.ToInt64 (storedStringMiliSeconds);
			currentMiliSeconds						= DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
			int timeToStore						= PlayerPrefs.GetInt (GameConstants.energyTimeToStore, 0);

			if (PlayerPrefs.GetInt (GameConstants.isEnergyTimeInMiliSecondsStoreForDifference, 0) == 1) {
				string energyDiff                   = PlayerPrefs.GetString (GameConstants.energyTimeInMiliSecondsForDifference, "120");
				long saveDiff                    = Convert.ToInt64 (energyDiff);
				// For example, a timer started 150000 ms ago gives 150 seconds, which is 2 whole
				// minutes.
				diffMiliSecondsForAddingEnergy   = currentMiliSeconds - saveDiff;
				int diffInSeconds             = (int)(diffMiliSecondsForAddingEnergy / 1000);
				minDiffForAddingEnergytime		= diffInSeconds / 60;
			} else {
				minDiffForAddingEnergytime		= 0;
			}
			currentMiliSeconds						-= storedMiliSeconds;
			// For example, if 230 seconds were saved and 70 have passed, 160 seconds remain, split
			// as 2 minutes and 40 seconds.
			int elapsedSeconds					= (int)(currentMiliSeconds / 1000);
			int totalTimeForDown					= timeToStore - elapsedSeconds;
			if (totalTimeForDown > 0) {
				int minutes							= totalTimeForDown / 60;
				int minutesToSeconds				= minutes * 60;
				secForCountDown						= totalTimeForDown - minutesToSeconds;
				minForCountDown						= minutes;
			} else {
				// If the wait has already passed, both values are zero, and a countdown started
				// with them ends after its first one-second tick.
				minForCountDown						= 0;
				secForCountDown						= 0;
			}
		}
		if (energyRefillCoroutine != null) {
			StopCoroutine (energyRefillCoroutine);
		}
		showEnergy ();
	}

	void OnDestroy(){
		saveEnergyValuesOnApplicationQuit ();
	}

	public void saveEnergyValuesOnApplicationQuit()
	{
		if (PlayerPrefs.GetInt (GameConstants.isTimerRunningForEnergy, 0) == 1) {
			currentMiliSeconds						= DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
			string saveMiliSeconds					= currentMiliSeconds.ToString ();
			PlayerPrefs.SetString (GameConstants.energyTimeInMiliSecondsToStore, saveMiliSeconds);
			// Saved as total seconds, so 2 minutes 40 seconds becomes 160, which calculateEnergy
			// later reduces by the time spent away.
			int timeToSave							= minForCountDown * 60;
			timeToSave								+= secForCountDown;
			PlayerPrefs.SetInt (GameConstants.energyTimeToStore, timeToSave);
		}
	}

	public void showEnergy()
	{
		// With empty energy, the countdown replaces the count. With partial energy, the count
		// stays visible and the countdown appears only in the dialogue. With full energy, only the
		// count is shown.
		if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME == 0) {
			// The refill time is computed once per empty period, and the countdown loops and
			// setFullEnergy reset this flag.
			if (PlayerPrefs.GetInt (GameConstants.isCurrentTimeSavedForEnergy, 0) == 0) {
				PlayerPrefs.SetInt (GameConstants.isCurrentTimeSavedForEnergy, 1);
				calculateTimerForRefillEnergy ();
			}
			energyRefillCoroutine = StartCoroutine (counterStartForEnergy ());

			textForEnergy.transform.parent.gameObject.SetActive (false);
			textForEnergyTimer.transform.parent.gameObject.SetActive (true);
		} else if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME < energyBuyAndAdd) {
			// energyDownStatus holds the energy value the timer was last computed for, so the
			// timer is recomputed only when energy has changed.
			if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME != PlayerPrefs.GetInt (GameConstants.energyDownStatus, 0)) {
				PlayerPrefs.SetInt (GameConstants.energyDownStatus, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
				calculateTimerForRefillEnergy ();
			}
			energyRefillCoroutine = StartCoroutine (counterStartForRefillEnergy ());
			showEnergyOnScreen ();
		} else {
			showEnergyOnScreen ();
		}


	}

	void calculateTimerForRefillEnergy()
	{
		// For example, 5 minutes per unit with cap 5, energy 2 and 4 minutes already waited gives
		// 5 * 3 - 4 = 11 minutes, while seconds keep their current value.
		minForCountDown						= (energyRefillTimer * (energyBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME)) - minDiffForAddingEnergytime;
		// Carries whole minutes out of an oversized seconds value, so 130 seconds becomes 2 more
		// minutes and 10 seconds.
		if (secForCountDown > 59) {
			int minToBeAdded					= Mathf.FloorToInt ((secForCountDown / 60));
			int minInSec						= minToBeAdded * 60;
			secForCountDown						-= minInSec;
			minForCountDown						+= minToBeAdded;
		}
		// Records when this timer started, for minDiffForAddingEnergytime, and marks it as running
		// so it gets saved and restored.
		currentMiliSeconds						= DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
		string miliSecondsToStore				= currentMiliSeconds.ToString ();
		PlayerPrefs.SetInt (GameConstants.isEnergyTimeInMiliSecondsStoreForDifference, 1);
		PlayerPrefs.SetString (GameConstants.energyTimeInMiliSecondsForDifference, miliSecondsToStore);
		PlayerPrefs.SetInt (GameConstants.isTimerRunningForEnergy, 1);
	}

	public void showEnergyOnScreen()
	{
		energyForShowOnBar.GetComponent<Animation> ().Play ();
		textForEnergy.transform.parent.gameObject.SetActive (true);
		textForEnergy.text = ""+ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;
		textForEnergyTimer.transform.parent.gameObject.SetActive (false);
	}

	public void clickOnBuyEnergyDialogue()
	{
		SoundManager._instance.buttonSound (0.3f);
		SoundManager._instance.popUpSound (0.3f);
		// The cost is missing units times gemsPerEnergy; for example, energy 2, cap 5 and 10 gems
		// each gives 30. The cost is shown only when affordable, and otherwise the button reads
		// Buy.
		if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME < energyBuyAndAdd) {
			if (ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME >= ((energyBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) * gemsPerEnergy)) {
				energyBuyInfo.text = "" + ((energyBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) * gemsPerEnergy);
				buyStatus = 0;
			} else {
				energyBuyInfo.text = "Buy";
				buyStatus = 1;
			}
			buyButtonOfBuyEnergy.SetActive (true);
			fullEnergyText.enabled = false;
		} else {
			textForEnergyRefillTimer.text = "Time to Refill Energy : ---";
			fullEnergyText.enabled = true;
			buyButtonOfBuyEnergy.SetActive (false);
		}
		energyBuyDialogue.transform.parent.gameObject.SetActive (true);
		energyBuyDialogue.SetActive (true);
		energyBuyDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.3f).OnComplete (delegate {
			energyBuyDialogue.transform.DOScale(Vector3.one, 0.3f);
		});
	}

	public void clickOnBuyEnergyButton()
	{
		// Pays using the dialogue's cost formula, then ends the countdown as if it had run out.
		if (buyStatus == 0) {
			ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME ((energyBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) * gemsPerEnergy);
			commonThingsOnEnergyTimerUp ();
		} else {
			shopDialogue.SetActive (true);
			shopDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.3f).OnComplete (delegate {
				shopDialogue.transform.DOScale(Vector3.one, 0.3f);
			});
		}
		// With status 1, the energy dialogue's parent stays active while the shop is shown.
		closeEnergyDialogue (buyStatus);
	}

	public void closeEnergyDialogue(int number)
	{
		SoundManager._instance.buttonSound (0.3f);
		SoundManager._instance.popUpSound (0.3f);
		energyBuyDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.3f).OnComplete (delegate {
			energyBuyDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(delegate{
				// A number of 0 also hides the parent, while any other value hides only the
				// dialogue.
				if (number == 0) {
					energyBuyDialogue.transform.parent.gameObject.SetActive (false);
				}
				energyBuyDialogue.SetActive (false);
			});
		});
	}

	public void clickOnCrossOfDialogues(GameObject dialogue)
	{
		SoundManager._instance.buttonSound (0.3f);
		SoundManager._instance.popUpSound (0.3f);
		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate {
			dialogue.transform.DOScale(new Vector3 (1f, 1f, 1f), 0.2f).OnComplete(delegate{
				dialogue.transform.parent.gameObject.SetActive (false);
				dialogue.SetActive (false);
			});
		});
	}

	IEnumerator counterStartForEnergy()
	{
		while (true) {
			textForEnergyTimer.text = minForCountDown.ToString () + ":" + secForCountDown.ToString ();
			textForEnergyRefillTimer.text = "Time to Refill Energy : " + minForCountDown.ToString () + ":" + secForCountDown.ToString ();
			// The value is shown before the decrement and checked after the wait, so starting at
			// 0:2 shows 0:2, then 0:1, and ends about two seconds later.
			secForCountDown--;
			yield return new WaitForSeconds (1f);
			if (minForCountDown <= 0 && secForCountDown <= 0) {
				PlayerPrefs.SetInt (GameConstants.isCurrentTimeSavedForEnergy, 0);
				break;
			}
			// Borrows a minute when seconds drop below zero, so 3:-1 becomes 2:59.
			if (secForCountDown < 0) {
				secForCountDown = 59;
				minForCountDown--;
			}
		}
		textForEnergyRefillTimer.text = "Time to Refill Energy : ---";
		textForEnergyTimer.text = "0:0";
		commonThingsOnEnergyTimerUp ();
	}

	void Update()
	{
	}

	IEnumerator counterStartForRefillEnergy()
	{
		while (true) {
			// Works like counterStartForEnergy but updates only the dialogue text, because the bar
			// shows the energy count here.
			textForEnergyRefillTimer.text = "Time to Refill Energy : " + minForCountDown.ToString () + ":" + secForCountDown.ToString ();
			secForCountDown--;
			yield return new WaitForSeconds (1f);
			if (minForCountDown <= 0 && secForCountDown <= 0) {
				PlayerPrefs.SetInt (GameConstants.isCurrentTimeSavedForEnergy, 0);
				break;
			}

			if (secForCountDown < 0) {
				secForCountDown = 59;
				minForCountDown--;
			}
		}
		textForEnergyRefillTimer.text = "Time to Refill Energy : ---";
		commonThingsOnEnergyTimerUp ();
	}

	void commonThingsOnEnergyTimerUp()
	{
		// Clearing these flags stops later saves and restores from treating a countdown as
		// running.
		PlayerPrefs.SetInt (GameConstants.isEnergyTimeInMiliSecondsStoreForDifference, 0);
		PlayerPrefs.SetInt (GameConstants.isTimerRunningForEnergy, 0);
		setFullEnergy ();
	}

	void setFullEnergy()
	{
		if(energyRefillCoroutine != null)
		{
			StopCoroutine (energyRefillCoroutine);
		}
		PlayerPrefs.SetInt (GameConstants.isCurrentTimeSavedForEnergy, 0);
		PlayerPrefs.SetInt (GameConstants.differenceMinSavedForEnergy, 0);
		ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = energyBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;
		// Records the new value so showEnergy's partial-energy branch does not recompute the timer
		// for it.
		PlayerPrefs.SetInt (GameConstants.energyDownStatus, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		SoundManager._instance.itemUnlockSound (0.3f);
		showEnergy ();
	}
		
}
