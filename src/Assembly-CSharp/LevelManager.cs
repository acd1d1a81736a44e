/*
 * Drives the level-selection screen: it unlocks the bonus and new-world entries from saved flags,
 * shows pop-up dialogues and fills the target and objective screens with the current level's
 * goals. Level data is copied from ItemsEconomy.instance into the target fields by
 * commonDataOfTargetScreen, which both showTargetScreen and showObjectiveScreen call before
 * popping their panel. Every pop-up turns on its parent first, then the panel, then tweens its
 * scale to 1.2 and back to 1 over 0.2 s each. Progress lives in PlayerPrefs under keys made by
 * appending a number to GameConstants.levelNumber, so LoadingScreen(34) writes the key that Start
 * later reads with 35.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	private void OnEnable()
	{
		CustomAnalytics.logDesignEvent("Level_Selection_Screen_Opened");
	}

	private void Start()
	{
		// The key is GameConstants.levelNumber with "35" appended, and LoadingScreen(34) writes
		// that key. The flag with "41" appended is needed as well before the new-world button
		// becomes clickable and the bonus and world animators start.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 35, 0) == 1)
		{
			levelBonus.SetActive(true);
			newWorldButton.SetActive(true);
			if (PlayerPrefs.GetInt(GameConstants.levelNumber + 41, 0) == 1)
			{
				newWorldButton.GetComponent<Button>().enabled = true;
				levelBonus.transform.GetChild(2).GetComponent<Animator>().enabled = true;
				newWorldButton.transform.GetChild(2).GetChild(0).GetComponent<Animator>().enabled = true;
			}
		}
	}

	private IEnumerator ButtonDabaoSound()
	{
		// Delays the sound by 0.2 s, the length of the first scale step, so it plays after the
		// pop-up has grown.
		yield return new WaitForSeconds(0.2f);
		SoundManager._instance.ButtonDabao(1f);
	}

	public void changeScrollValue(Level level)
	{
		// worldNumber picks the scrollbar, so it must already have been set by activeScrolView.
		scrollValueBar[worldNumber].value = level.valueOfScroll;
	}

	private IEnumerator changeValueOfScroll(Level value)
	{
		// Logs the value before and after a 2-second wait, so the log shows the scrollbar change.
		Debug.Log(scrollValueBar[worldNumber].value + "     " + value.valueOfScroll);
		yield return new WaitForSeconds(2f);
		scrollValueBar[worldNumber].value = value.valueOfScroll;
		Debug.Log(scrollValueBar[worldNumber].value + "     " + value.valueOfScroll);
	}

	public void closeOfferPack()
	{
		mainMenuUi.closeOfferPack();
	}

	public void ShowWhyLevelCantOpen(int requiredKeys, bool isLevel)
	{
		if (isLevel)
		{
			// The owned key count is read from PlayerPrefs each time, so the message matches the
			// current saved count.
			informationDialogueText.text = "You need " + requiredKeys.ToString() + " keys to play this level, You've " + PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString() + " keys, Play the previous levels to find the remaining keys!!!";
		}
		else
		{
			informationDialogueText.text = "You need " + requiredKeys.ToString() + " keys to open new World, You've " + PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString() + " keys, Play the previous levels to find the remaining keys!!!";
		}
		showInformationDialogue();
	}

	public void ShowWhyLevelCantOpenAssetBundle()
	{
		informationDialogueText.text = "Asset Downloading Required";
		showInformationDialogue();
	}

	private void showInformationDialogue()
	{
		SoundManager._instance.popUpSound(0.3f);
		// The parent is turned on first; an active panel under an inactive parent would stay
		// hidden.
		informationDialogue.transform.parent.gameObject.SetActive(true);
		informationDialogue.SetActive(true);
		// Grows to 1.2 over 0.2 s, and the completion callback shrinks it back to 1 to give a
		// bounce.
		ShortcutExtensions.DOScale(informationDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(informationDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	public void activeScrolView(int scrolViewNumber)
	{
		// Shows only the chosen view and records its index in worldNumber. If the number is out of
		// range, all views are hidden and worldNumber keeps its old value.
		for (int i = 0; i < scrolViews.Length; i++)
		{
			if (scrolViewNumber == i)
			{
				worldNumber = i;
				scrolViews[i].SetActive(true);
			}
			else
			{
				scrolViews[i].SetActive(false);
			}
		}
	}

	public void playAnimationsOfLevel()
	{
		for (int i = 0; i < level.Length; i++)
		{
			// Numbers levels from 1 in array order, so level[0] becomes level 1.
			level[i].GetComponent<Level>().levelNumber = i + 1;
			level[i].playAnimations();
		}
		// The flag is cleared only when energy is above zero. With no energy it stays set, and the
		// target screen opens on a later call.
		if (PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn, 0) == 1)
		{
			if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME > 0)
			{
				PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 0);
				showTargetScreen();
			}
		}
	}

	public void updateKeys()
	{
		int i = 0;
		while (i < newEateryText.Length)
		{
			// Every label gets the same saved key count.
			newEateryText[i].text = PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString();
			i++;
		}
	}

	public void addCoins(int coins)
	{
		SoundManager._instance.coinsSubtractSound(0.1f);
		// The value goes to the economy's coin setter, then the display is refreshed from it.
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
		showCoins();
	}

	public void showTargetScreen()
	{
		// Fills the target fields and text first, so the panel never shows the previous level's
		// goal.
		commonDataOfTargetScreen();
		targetScreen.transform.parent.gameObject.SetActive(true);
		targetScreen.SetActive(true);
		ShortcutExtensions.DOScale(targetScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(targetScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
			StartCoroutine(ButtonDabaoSound());
		}
		);
	}

	public void hideTargetScreen()
	{
		// The panel is hidden only after the grow step finishes, and its parent is left active.
		ShortcutExtensions.DOScale(targetScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(targetScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
			targetScreen.SetActive(false);
		}
		);
	}

	public void clickOnPlayButtonOfTargetScreen()
	{
		ConsoliGSSUtills.hideBanner();
		upgradeItemManager.updateAllItemStatus();
		SoundManager._instance.buttonSound(0.3f);
		// A bonus level that costs gems and a balance under 5 gems opens the shop and hides the
		// objective screen. Every other case goes on to load the scene.
		if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
		{
			if (ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME < 5 && PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
			{
				shopDialog.transform.parent.gameObject.SetActive(true);
				shopDialog.SetActive(true);
				ShortcutExtensions.DOScale(shopDialog.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
				{
					ShortcutExtensions.DOScale(shopDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
				}
				);
				ObjectiveScreen.SetActive(false);
			}
			else
			{
				StartCoroutine(Load());
			}
		}
		else
		{
			StartCoroutine(Load());
		}
	}

	public void showNoJobAvailableDialogue()
	{
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
		noJobAvailableDialogue.transform.parent.gameObject.SetActive(true);
		noJobAvailableDialogue.SetActive(true);
		ShortcutExtensions.DOScale(noJobAvailableDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(noJobAvailableDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	/// <summary>
	/// Shared close handler for any dialogue. It also hides targetContent whatever dialogue was
	/// passed.
	/// </summary>
	public void clickOnCrossButtonOfDialogue(GameObject dialogue)
	{
		Tutorial.instance.offTutorial();
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popDownSound(0.3f);
		ShortcutExtensions.DOScale(dialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(dialogue.transform, new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				// Runs after both scale steps, so the panel stays visible for the whole
				// shrink-back animation.
				targetContent.SetActive(false);
				dialogue.transform.parent.gameObject.SetActive(false);
				dialogue.SetActive(false);
			}
			);
		}
		);
	}

	public void clickOnOkbuttonOfFindJob()
	{
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
		ShortcutExtensions.DOScale(noJobAvailableDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(noJobAvailableDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				noJobAvailableDialogue.transform.parent.gameObject.SetActive(false);
				noJobAvailableDialogue.SetActive(false);
			}
			);
		}
		);
	}

	public void clickOnUpgradeButton()
	{
		// Saving this flag changes the tutorial test in commonDataOfTargetScreen: after it is set,
		// the hand shows only once per level.
		PlayerPrefs.SetInt(GameConstants.upgradeClickedToturial, 1);
		Tutorial.instance.offTutorial();
		targetScreen.transform.parent.gameObject.SetActive(false);
		targetScreen.SetActive(false);
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
		// ItemsEconomy.instance.gpNumber picks the upgrade window, so it must be a valid index
		// into upgradeWindows.
		upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].transform.parent.gameObject.SetActive(true);
		upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].SetActive(true);
		upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].transform.GetChild(0).gameObject.SetActive(true);
	}

	public void clickOnShowTargetContent()
	{
		SoundManager._instance.buttonSound(0.3f);
		targetContent.SetActive(true);
	}

	public void LoadingScreen(int levelNumber)
	{
		// isPressed makes only the first call count, and this class never clears it.
		if (isPressed)
		{
			return;
		}
		// Marks the next level's key, e.g. levelNumber 3 sets the key ending in "4".
		PlayerPrefs.SetInt(GameConstants.levelNumber + (levelNumber + 1), 1);
		isPressed = true;
		playAnimationsOfLevel();
	}

	private IEnumerator Load()
	{
		// Runs loadScene through a coroutine rather than calling it directly.
		yield return new WaitForSeconds(0f);
		mainMenuUi.loadScene();
	}

	public void showCoins()
	{
		mainMenu.showCoins();
	}

	public void showGems()
	{
		mainMenu.showGems();
	}

	public void showEnergyLowMsg()
	{
		informationDialogueText.text = "You don't have enough energy to play this level, Buy some energy";
		showInformationDialogue();
	}

	public void showObjectiveScreen(int bonusLevelNumber)
	{
		bonusLevelDialog.SetActive(false);
		// The gem sprite is used only when both bonus flags are set. Otherwise the
		// BunusPlayObjective flag is saved and the energy sprite is used.
		if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1 && PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
		{
			playButton_ObjectiveScreen.GetComponent<Image>().sprite = playButtonGems;
		}
		else
		{
			PlayerPrefs.SetInt(GameConstants.BunusPlayObjective, 1);
			playButton_ObjectiveScreen.GetComponent<Image>().sprite = playButtonEnergy;
		}
		// A value of 1 picks bonusLevel1, and any other value picks bonusLevel2.
		if (bonusLevelNumber == 1)
		{
			ObjectiveScreen.transform.GetChild(1).GetComponent<Image>().sprite = bonusLevel1;
		}
		else
		{
			ObjectiveScreen.transform.GetChild(1).GetComponent<Image>().sprite = bonusLevel2;
		}
		commonDataOfTargetScreen();
		ObjectiveScreen.transform.parent.gameObject.SetActive(true);
		ObjectiveScreen.SetActive(true);
		ShortcutExtensions.DOScale(ObjectiveScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(ObjectiveScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	public void BonusLevelClicked()
	{
		SoundManager._instance.buttonSound(0.3f);
		// Uses the same level-41 flag as Start to choose between the bonus dialogue and the unlock
		// dialogue.
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 41, 0) == 1)
		{
			SoundManager._instance.popUpSound(0.3f);
			bonusLevelDialog.transform.parent.gameObject.SetActive(true);
			bonusLevelDialog.SetActive(true);
			ShortcutExtensions.DOScale(bonusLevelDialog.transform, new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(delegate
			{
				ShortcutExtensions.DOScale(bonusLevelDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
			}
			);
		}
		else
		{
			SoundManager._instance.popUpSound(0.3f);
			unlockBonusLevelDialog.transform.parent.gameObject.SetActive(true);
			unlockBonusLevelDialog.SetActive(true);
			ShortcutExtensions.DOScale(unlockBonusLevelDialog.transform, new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(delegate
			{
				ShortcutExtensions.DOScale(unlockBonusLevelDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
			}
			);
		}
	}

	/// <summary>
	/// Copies the current level's targets from ItemsEconomy.instance and fills the target UI from
	/// them. It also shows the upgrade prompt when needed and plays the button and pop-up sounds
	/// for both screens that call it.
	/// </summary>
	private void commonDataOfTargetScreen()
	{
		levelNumber = ItemsEconomy.instance.levelNumber;
		subLevelNumber = ItemsEconomy.instance.subLevelNumber;
		targetLTime = ItemsEconomy.instance.targetTime;
		targetLDishes = ItemsEconomy.instance.targetDishes;
		targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
		targetLCoins = ItemsEconomy.instance.targetCoins;
		sideTargetNumber = ItemsEconomy.instance.sideTarget;
		// Every star is reset to sprite 0 first, then the first subLevelNumber stars get sprite 1.
		// subLevelNumber must not exceed the number of stars.
		for (int i = 0; i < levelCounterStars.Length; i++)
		{
			levelCounterStars[i].sprite = levelCounterStarSprite[0];
		}
		for (int j = 0; j < subLevelNumber; j++)
		{
			levelCounterStars[j].sprite = levelCounterStarSprite[1];
		}
		for (int k = 0; k < keysOnLevelTarget.Length; k++)
		{
			// Only the key image whose index equals keyNumber is shown. Any keyNumber outside the
			// array hides all of them.
			if (ItemsEconomy.instance.keyNumber == k)
			{
				keysOnLevelTarget[k].enabled = true;
			}
			else
			{
				keysOnLevelTarget[k].enabled = false;
			}
		}
		// Two sub-level steps fill the bar, so 0, 1 and 2 give 0, 0.5 and 1.
		fillerOfLevelCounter.fillAmount = subLevelNumber / 2f;
		// The sub-level is shown from 1, e.g. level 4 with subLevelNumber 1 reads "Level 4 - 2".
		textForLevelNumber.text = "Level " + levelNumber.ToString() + " - " + (subLevelNumber + 1).ToString();
		// A value of 0 hides the side-target image. sideTargetText is still indexed with it below,
		// so index 0 needs an entry.
		if (sideTargetNumber > 0)
		{
			sideTarget.sprite = sideTargetImages[sideTargetNumber];
			sideTarget.enabled = true;
		}
		else
		{
			sideTarget.enabled = false;
		}
		// Only one goal is shown, with coins first, then dishes, then thumbs up. If none is
		// positive, the target text and icon keep their previous values.
		if (targetLCoins > 0)
		{
			targetTextForNotification = "Earn " + targetLCoins.ToString() + " coins";
			targetImage.sprite = targetedIcons[0];
			targetText.text = targetLCoins.ToString();
		}
		else if (targetLDishes > 0)
		{
			targetTextForNotification = "Serve " + targetLDishes.ToString() + " dishes";
			targetImage.sprite = targetedIcons[1];
			targetText.text = targetLDishes.ToString();
		}
		else if (targetLThumbsUp > 0)
		{
			targetTextForNotification = "Get " + targetLThumbsUp.ToString() + " thumbs up";
			targetImage.sprite = targetedIcons[2];
			targetText.text = targetLThumbsUp.ToString();
		}
		if (targetLTime > 0)
		{
			timerTextForNotification = " in " + targetLTime.ToString() + " seconds, " + GameConstants.sideTargetText[sideTargetNumber];
			timer.enabled = true;
		}
		else
		{
			timer.enabled = false;
			timerTextForNotification = "." + GameConstants.sideTargetText[sideTargetNumber];
		}
		// From level 3 on, the upgrade button is shown while any item is not yet upgraded. The
		// tutorial hand appears only on levels 3 to 8.
		if (levelNumber > 2 && !upgradeItemManager.checkIsAllItemsUpgraded())
		{
			// Until the upgrade tutorial flag is saved, the hand shows every time. After that it
			// shows once per level, because of the per-level key set below.
			if (PlayerPrefs.GetInt(GameConstants.upgradeClickedToturial, 0) == 0 || PlayerPrefs.GetInt("isThisLEvelUpgradeClicked" + levelNumber, 0) == 0)
			{
				if (levelNumber < 9)
				{
					PlayerPrefs.SetInt("isThisLEvelUpgradeClicked" + levelNumber, 1);
					if (levelNumber == 6 || levelNumber == 7 || levelNumber == 8)
					{
						upgradeItemManager.arrows[0].GetComponent<Animator>().enabled = true;
					}
					Tutorial.instance.MoveHandOnPositionAndClick(upgradeButton);
				}
			}
			// Moves the play button to its alternate spot so the upgrade button has room.
			playButton.transform.position = placeOfPlayButton.transform.position;
			upgradeButton.transform.GetChild(0).gameObject.SetActive(true);
			upgradeButton.SetActive(true);
			upgradeButton.transform.GetChild(0).GetComponent<ExclaimationAnimationHandler>().shouldUpgradeButtonAnimate();
		}
		// Joins the goal text with the timer or side-target text, e.g. "Serve 10 dishes in 90
		// seconds, " followed by the side-target line.
		notificationText.text = targetTextForNotification + timerTextForNotification;
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
	}

	[Header("Scripts")]
	public MainMenu mainMenu;

	public MainMenuUI mainMenuUi;

	public Level[] level;

	public UpgradeItemsManager upgradeItemManager;

	[Header("GameObjects")]
	public GameObject placeOfPlayButton;

	public GameObject playButton;

	public GameObject targetScreen;

	public GameObject noJobAvailableDialogue;

	public GameObject informationDialogue;

	public GameObject upgradeButton;

	public GameObject loading;

	public GameObject targetContent;

	public GameObject[] scrolViews;

	[Header("UI Stuff")]
	public Image targetImage;

	public Image timer;

	public Image sideTarget;

	public Image[] levelCounterStars;

	public Image[] keysOnLevelTarget;

	public Image fillerOfLevelCounter;

	public Sprite[] levelCounterStarSprite;

	public Sprite[] targetedIcons;

	public Sprite[] sideTargetImages;

	public Text textForLevelNumber;

	public Text targetText;

	public Text[] newEateryText;

	public Text notificationText;

	public Text informationDialogueText;

	public Scrollbar[] scrollValueBar;

	[Header("Other Variables")]
	public bool isPressed;

	public bool isLoadedAssetBundles;

	[Header("Target Things")]
	public int levelNumber;

	public int subLevelNumber;

	public int targetLTime;

	public int targetLDishes;

	public int targetLThumbsUp;

	public int targetLCoins;

	public int totalcoins;

	public int sideTargetNumber;

	/// <summary>
	/// Index of the visible world scroll view, set by activeScrolView and used to pick the
	/// scrollbar.
	/// </summary>
	public int worldNumber;

	public string targetTextForNotification;

	public string timerTextForNotification;

	public GameObject bonusLevelDialog;

	public GameObject unlockBonusLevelDialog;

	public GameObject shopDialog;

	public Sprite bonusLevel1;

	public Sprite bonusLevel2;

	public Sprite playButtonEnergy;

	public Sprite playButtonGems;

	public GameObject playButton_ObjectiveScreen;

	public GameObject placeOfPlayButton_ObjectiveScreen;

	public GameObject ObjectiveScreen;

	public GameObject levelBonus;

	public GameObject newWorldButton;
}
