/*
 * Drives the end-of-level screens. levelCompleted, levelFailed and levelOver each play the end
 * sound, fill their dialogue from gameManager's counters, save progress or rewards through
 * PlayerPrefs and the economy singleton, and pop the dialogue in with a scale tween. After a
 * completion, countTotalCoins reveals the reward rows one by one, submits the trophy score and may
 * show an ad. The button handlers set Time.timeScale back to 1, because levelOver sets it to 0,
 * and then reload scene 0 through gameManager. Rewarded-video results arrive through an event that
 * is subscribed while the component is enabled, and GameConstants.checkForWatchVideo decides what
 * they pay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using DG.Tweening;

public class GameComplete : MonoBehaviour {
	[Header("Managers")]
	public GameManager gameManager;


	[Header("GameObjects")]
	public GameObject levelCompleteDialogue;
	public GameObject levelFailDialogue;
	/// <summary>
	/// Reward rows that countTotalCoins animates in order, at indices 0 to 4: coins, gems, keys,
	/// trophies, combo. The array therefore needs at least five entries.
	/// </summary>
	public GameObject[] combinationOfReward;
	/// <summary>
	/// countTotalCoins turns these on only once the final coin total has been written.
	/// </summary>
	public GameObject[] nextButtons;

	[Header("UI Stuff")]
	private int gemsToAdd;
	public Image congradulationText;
	public Image targetImageOnLevelFail;
	public Sprite[] targetImageSprite;
	public Sprite[] sideTargetSprite;
	public Image sideTarget;
	/// <summary>
	/// Index 0 is the title on the completion dialogue; index 1 is the title on the fail and over
	/// dialogues.
	/// </summary>
	public Text[] levelText;
	/// <summary>
	/// Index 0 shows the achieved count and index 1 shows the "/target" part.
	/// </summary>
	public Text[] targetTextForLevelFail;
	public Text trophiesText;
	public Text keyText;
	public Text gemsText;
	public Text totalCoinsText;
	public Text comboText;
	/// <summary>
	/// Index 0 sits on the completion dialogue and index 1 on the fail and over dialogues. Their
	/// parents are hidden after a rewarded video pays out.
	/// </summary>
	public Text[] watchVideoText;

	[Header("Particles")]
	public ParticleSystem[] starsParticles;
	public GameObject levelOverDialogue;
	public Text targetCoinsTextForLevelover;
	public Text targetGemsTextForLevelover;

	/// <summary>
	/// Whole thousands of coins in a bonus level. Together with gems, it keeps its value between
	/// levelOver calls.
	/// </summary>
	int thousandsOfCoins = 0;
	int gems = 0;

	/// <summary>
	/// Subscribing only while enabled keeps a disabled screen from paying out rewarded-video coins.
	/// </summary>
	void OnEnable () {
		ConsoliAds.onRewardedVideoAdShownEvent += giveRewardOnVideo;
	}

	void OnDisable () {
		ConsoliAds.onRewardedVideoAdShownEvent -= giveRewardOnVideo;
	}

	/// <summary>
	/// Call when the level's targets are met. gemsToAdd must be set here before countTotalCoins
	/// starts, because that coroutine displays it.
	/// </summary>
	public void levelCompleted() {
		addCoinsInLeaderBoard();
		// Sub-levels 0, 1 and 2 give 2, 3 and 5 gems.
		if(gameManager.subLevelNumber == 0) {
			gemsToAdd = 2;
		}
		else if(gameManager.subLevelNumber == 1) {
			gemsToAdd = 3;
		}
		else if(gameManager.subLevelNumber == 2) {
			gemsToAdd = 5;
		}
		CustomAnalytics.logLevelCompleted(gameManager.levelNumber + "" , gameManager.subLevelNumber.ToString ());
		// A return of 2 means the video doubles this level's coins. Any other value is the coin
		// amount itself, so 150 shows "150 Coins".
		if(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2) {
			watchVideoText[0].text = "2x Coins";
		}
		else {
			watchVideoText[0].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins).ToString() + " Coins";
		}
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gemsToAdd;

		if(gameManager != null) {
			gameManager.showGems();
			gameManager.showCoins();
			// Unlocks the next level. For level 3 the key is GameConstants.levelNumber followed by
			// "4", and it is set to 1.
			PlayerPrefs.SetInt(GameConstants.levelNumber + (gameManager.levelNumber + 1),1);
			// Stores the next sub-level index for this level, so finishing sub-level 1 stores 2.
			PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + gameManager.levelNumber.ToString() ,gameManager.subLevelNumber + 1);
		}
		SoundManager._instance.stopMusic();
		if(gameManager.targetLKeys > 0) {
			SoundManager._instance.levelCompleteSound(true,1);
		}
		else {
			SoundManager._instance.levelCompleteSound(false,1);
		}
		if(gameManager != null) {
			levelText[0].text = "Level " + gameManager.levelNumber.ToString () + " - " + (gameManager.subLevelNumber+1).ToString ();
			// Saves the keys earned on this level and overwrites any earlier value.
			PlayerPrefs.SetInt(GameConstants.keyGot + gameManager.levelNumber.ToString() , gameManager.targetLKeys);
		}
		levelCompleteDialogue.transform.parent.gameObject.SetActive(true);
		levelCompleteDialogue.SetActive(true);
		// Pop-in effect: the dialogue grows to 1.2 over 0.3 s, then settles back to 1.
		levelCompleteDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() => {
			levelCompleteDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
		});
		StartCoroutine(countTotalCoins());
		congradulationText.enabled = true;
		congradulationText.GetComponent<Animation>().Play();
		for(int i = 0; i < starsParticles.Length; i++) {
			starsParticles[i].gameObject.SetActive(true);
		}
		// A completed level resets the stored LevelFailedConsegtive count to 0.
		PlayerPrefs.SetInt("LevelFailedConsegtive",0);
	}

	private void addCoinsInLeaderBoard() {

		
	}

	/// <summary>
	/// Call when the level ends without meeting its target. It costs one energy and shows progress
	/// against the current task.
	/// </summary>
	public void levelFailed() {
		addCoinsInLeaderBoard();
		CustomAnalytics.logLevelFailed(gameManager.levelNumber + "" , gameManager.subLevelNumber.ToString ());
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
		if(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2) {
			watchVideoText[1].text = "2x Coins";
		}
		else {
			watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins).ToString() + " Coins";
		}

		// A side target of 0 leaves the icon hidden. Any other value indexes sideTargetSprite.
		if(gameManager.sideTarget != 0) {
			sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
			sideTarget.SetNativeSize();
		sideTarget.enabled = true;
		}
		SoundManager._instance.stopMusic();
		SoundManager._instance.levelFailSound(1);

		if(gameManager != null) {
			levelText[1].text = "Level " + gameManager.levelNumber.ToString () + " - " + (gameManager.subLevelNumber+1).ToString ();
			// currentTask 0, 1 and 2 select coins, served dishes and thumbs-up. targetImageSprite
			// needs an entry for each task value, and other task values leave the texts unchanged.
			targetImageOnLevelFail.sprite = targetImageSprite[gameManager.currentTask];
			if(gameManager.currentTask == 0) {
				targetTextForLevelFail[0].text = gameManager.currentCoins.ToString();
				targetTextForLevelFail[1].text = "/" + gameManager.targetLCoins.ToString();
			}
			else if(gameManager.currentTask == 1) {
				targetTextForLevelFail[0].text = gameManager.serveDishes.ToString();
				targetTextForLevelFail[1].text = "/" + gameManager.targetLDishes.ToString();
			}
			else if(gameManager.currentTask == 2) {
				targetTextForLevelFail[0].text = gameManager.thumbsUp.ToString();
				targetTextForLevelFail[1].text = "/" + gameManager.targetLThumbsUp.ToString();
			}
		}
		
		levelFailDialogue.transform.parent.gameObject.SetActive(true);
		levelFailDialogue.SetActive(true);
		levelFailDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() => {
			levelFailDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() => {
				// Called with no arguments, iTween.Stop halts every running iTween animation once
				// the dialogue has settled.
				iTween.Stop();
			});
		});
		if(gameManager != null) {
			gameManager.showGems();
			gameManager.showCoins();
		}
		// Reports the economy's current coin and gem totals to analytics.
		CustomAnalytics.earn_virtual_currency("coins",ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		CustomAnalytics.earn_virtual_currency("gems",ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
	}

	/// <summary>
	/// Each reward row grows to 1.2, gets its value written, then shrinks back to 1, with 0.2 s
	/// waits between the steps.
	/// </summary>
	private IEnumerator countTotalCoins () {
		int totalTrophies = ItemsEconomy.instance.TROPHIES_OWN;
		// Trophies come in steps of 5 per sub-level. Sub-level 0 adds 5 and sub-level 2 adds 15 to
		// the saved total.
		totalTrophies = totalTrophies + (gameManager.subLevelNumber + 1 ) * 5;
		ItemsEconomy.instance.TROPHIES_OWN = totalTrophies;
		trophiesText.text = ((gameManager.subLevelNumber + 1 ) * 5).ToString ();

		int coins = gameManager.currentCoins;
		float counter = 1;
		combinationOfReward[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		combinationOfReward[0].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		// Shows random values below the final total every 0.1 s. counter falls by 0.05 from 1, so
		// there are about 20 flashes before the real total appears.
		while(true) {
			SoundManager._instance.coinsCountSound(0.1f);
			int randomNumber = UnityEngine.Random.Range(0, coins);
			totalCoinsText.text = randomNumber.ToString();
			counter -= 0.05f;
			if(counter <= 0) {
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		totalCoinsText.text = coins.ToString();
		SoundManager._instance.coinsAddSound(0.1f);
		combinationOfReward[1].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		for(int i = 0;i < nextButtons.Length;i++) {
			nextButtons[i].SetActive(true);
		}
		gemsText.text = gemsToAdd.ToString();
		combinationOfReward[1].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		yield return new WaitForSeconds(0.2f);
		SoundManager._instance.itemUnlockSound(0.3f);
		combinationOfReward[2].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		keyText.text = gameManager.targetLKeys.ToString();
		combinationOfReward[2].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		yield return new WaitForSeconds(0.2f);
		SoundManager._instance.itemUnlockSound(0.3f);
		combinationOfReward[3].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		trophiesText.text = ((gameManager.subLevelNumber + 1) * 5).ToString();
		combinationOfReward[3].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		yield return new WaitForSeconds(0.2f);
		SoundManager._instance.itemUnlockSound(0.3f);
		combinationOfReward[4].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		comboText.text = "+" + gameManager.getComboCoins().ToString();
		combinationOfReward[4].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		// Submits the saved trophy total, which already includes the increase above, to the
		// high-score leaderboard.
		SubmitTrophiesScore(ItemsEconomy.instance.TROPHIES_OWN);
		CustomAnalytics.earn_virtual_currency("coins",ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		CustomAnalytics.earn_virtual_currency("gems",ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		// Runs last, so any ad appears only after the reward sequence has finished.
		callAd();
	}

	/// <summary>
	/// Ends a bonus level. It shows the over dialogue, may grant bonus gems, shows an ad, and
	/// freezes time once the dialogue has popped in.
	/// </summary>
	public void levelOver () {
		// Returns early if the dialogue is already showing, so a second call cannot grant the gems
		// again.
		if (levelOverDialogue.activeSelf) return;
		addCoinsInLeaderBoard();
		CustomAnalytics.logLevelFailed("bonus_level ", gameManager.gpNumber + "");
		if(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2) {
			watchVideoText[1].text = "2x Coins";
		}
		else {
			watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins).ToString() + "Coins";
		}

		if(gameManager.sideTarget != 0) {
			sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
			sideTarget.SetNativeSize();
			sideTarget.enabled = true;
		}
		SoundManager._instance.stopMusic();
		SoundManager._instance.levelFailSound(1);
		if(gameManager != null) {
			levelText[1].text = "Level " + gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
			if(gameManager.currentTask == 0) {
				targetCoinsTextForLevelover.text = gameManager.currentCoins.ToString();
				
			}
			else if(gameManager.currentTask == 1) {
				targetCoinsTextForLevelover.text = gameManager.serveDishes.ToString();

			}
			else if(gameManager.currentTask == 2) {
				targetCoinsTextForLevelover.text = gameManager.thumbsUp.ToString();
			}		
		}
		// When the stored bonus flag is 1, each full 1000 coins gives 5 gems: 2500 coins gives 2 ×
		// 5 = 10 gems. Under 1000 coins gives none, and gems keeps its last value.
		if(PlayerPrefs.GetInt(GameConstants.bunusLevelCheck,0) == 1) {
			thousandsOfCoins = gameManager.currentCoins / 1000;
			if(thousandsOfCoins > 0) {
				gems = thousandsOfCoins * 5;
				ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;

			}
		} 
		ConsoliGSSUtills.showAd(2);
		targetGemsTextForLevelover.text = gems.ToString();
		levelOverDialogue.transform.parent.gameObject.SetActive(true);
		levelOverDialogue.SetActive(true);
		levelOverDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() => {
			levelOverDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() => {
				iTween.Stop();
				// Time is frozen only in this completion callback, so the scale tweens, which run
				// on scaled time by default, can finish first. The button handlers set timeScale
				// back to 1.
				Time.timeScale = 0;
			});

		});
		if(gameManager != null) {
			gameManager.showGems();
			gameManager.showCoins();
		}
	}

	private IEnumerator stopGame (int wait) {
		yield return new WaitForSeconds(wait);
		Time.timeScale = 0;
	}

	public void SubmitTrophiesScore (int trophies) {
		GoogleGameCenter.SubmitScore(GameConstants.leaderboard_high_scores, trophies);
	}

	/// <summary>
	/// Shows an ad on every second call. A stored 0 becomes 1 with no ad; a stored 1 shows the ad
	/// and resets to 0. The counter persists in PlayerPrefs.
	/// </summary>
	public void callAd () {
		int adsCounter = PlayerPrefs.GetInt(GameConstants.adsCounter, 0);
		if(adsCounter == 1) {
			ConsoliGSSUtills.showAd(2);
			adsCounter = 0;
		}
		else {
			adsCounter++;
		}
		PlayerPrefs.SetInt(GameConstants.adsCounter, adsCounter);
	}

	/// <summary>
	/// Setting timeScale to 1 first undoes the freeze applied by levelOver.
	/// </summary>
	public void clickOnReplay() {
		Time.timeScale = 1;
		commonThings("Replay Button Clicked From Game Complete");
		if(gameManager != null) {
			PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn,1);
			PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,1);
			PlayerPrefs.SetInt(GameConstants.levelNumber, gameManager.levelNumber);
			PlayerPrefs.SetInt(GameConstants.subLevels, gameManager.subLevelNumber);
			StartCoroutine(Load(0));
		}
		else {
			StartCoroutine(Load(2));
		}
	}

	public void clickOnHome() {
		Time.timeScale = 1;
		commonThings("Map Button Clicked From Game Complete");
		// This flag is set to 0 here, whereas Replay and Next set it to 1.
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
		ConsoliGSSUtills.showAd(1);
		
		StartCoroutine(Load(0));
	}

	public void clickOnNext () {
		Time.timeScale = 1;
		commonThings("Next Button Clicked From Game Complete");
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,1);
		StartCoroutine(Load(0));
	}

	/// <summary>
	/// Tags the request so that giveRewardOnVideo pays out coins when the video finishes.
	/// </summary>
	public void clickOnWatch () {
		GameConstants.checkForWatchVideo = "GameComplete";
		ConsoliGSSUtills.showRewardedVideo();
		CustomAnalytics.logDesignEvent("rewarded_ad_shown_coins_gameplay");
	}

	/// <summary>
	/// This does not set checkForWatchVideo, so what giveRewardOnVideo does afterwards depends on
	/// the tag left by an earlier request.
	/// </summary>
	public void clickOnSkipLevelWatchVideo () {
		SoundManager._instance.buttonSound(0.3f);
		ConsoliGSSUtills.showRewardedVideo();
		CustomAnalytics.logDesignEvent("rewarded_ad_shown_levelskip:" + gameManager.levelNumber);
	}

	/// <summary>
	/// Shared button handling: unfreezes time, plays the click sound and logs the given text as a
	/// design event.
	/// </summary>
	public void commonThings (string text) {
		Time.timeScale = 1;
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent(text);
	}

	/// <summary>
	/// Callback for a finished rewarded video. The tag set before the video decides the reward, and
	/// any other tag does nothing.
	/// </summary>
	public void giveRewardOnVideo() {
		Debug.Log("In Game Complete giveRewardOnVideo");
		if(GameConstants.checkForWatchVideo == "GameComplete") {
			Debug.Log("In Game Complete Watch Video");
			// A return of 2 doubles the level's coins, so 150 coins pay 300. Otherwise the
			// returned value is paid as it is.
			if(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2) {
				StartCoroutine(countRewardOfWatchVideo(2 * gameManager.currentCoins));
				ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 2 * gameManager.currentCoins;
				CustomAnalytics.earn_virtual_currency("coins",2 * gameManager.currentCoins);
			}
			else {
				StartCoroutine(countRewardOfWatchVideo(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins)));
				ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins);
				CustomAnalytics.earn_virtual_currency("coins",ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins));
			}

			gameManager.showCoins();
			SoundManager._instance.coinsCountSound(0.1f);
			// Requests the next rewarded video now that this one has been used.
			ConsoliAds.Instance.LoadRewarded(4);
            
			// Hides every watch-video button so the reward cannot be claimed twice from this
			// screen.
			for(int i = 0;i < watchVideoText.Length;i++) {
				watchVideoText[i].transform.parent.gameObject.SetActive(false);
			}
		}
		else if(GameConstants.checkForWatchVideo == "CandiesRewardVidio") {
			gameManager.GiveRewardForCandies();
			ConsoliAds.Instance.LoadRewarded(4);
		}
	}

	/// <summary>
	/// Same count-up effect as countTotalCoins, ending on the reward amount.
	/// </summary>
	private IEnumerator countRewardOfWatchVideo (int reward) {
		float counter = 1;
		combinationOfReward[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
		yield return new WaitForSeconds(0.2f);
		combinationOfReward[0].transform.DOScale(new Vector3(1, 1, 1), 0.2f);
		while(true) {
			SoundManager._instance.coinsCountSound(0.1f);
			int randomNumber = UnityEngine.Random.Range(0, reward);
			totalCoinsText.text = randomNumber.ToString();
			counter -= 0.05f;
			if(counter <= 0) {
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
		totalCoinsText.text = reward.ToString();
		SoundManager._instance.coinsAddSound(0.1f);
	}

	/// <summary>
	/// Shows the loading overlay when gameManager is set, yields once so it can render, then
	/// changes to scene 0 through gameManager.
	/// </summary>
	private IEnumerator Load(int number) {
		if(gameManager != null) {
			gameManager.uiManager.loading.SetActive(true);
		}
		yield return new WaitForSeconds(0);
		gameManager.changeScene(0);
	}

	/// <summary>
	/// Plays the click sound and opens the external social page through Application.OpenURL.
	/// </summary>
	public void openFacebookPage () {
		SoundManager._instance.buttonSound(0.3f);
		Application.OpenURL("https://social.example/page/");
	}
}
