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
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 35, 0) == 1)
		{
			this.levelBonus.SetActive(true);
			this.newWorldButton.SetActive(true);
			if (PlayerPrefs.GetInt(GameConstants.levelNumber + 41, 0) == 1)
			{
				this.newWorldButton.GetComponent<Button>().enabled = true;
				this.levelBonus.transform.GetChild(2).GetComponent<Animator>().enabled = true;
				this.newWorldButton.transform.GetChild(2).GetChild(0).GetComponent<Animator>().enabled = true;
			}
		}
	}

	private IEnumerator ButtonDabaoSound()
	{
		yield return new WaitForSeconds(0.2f);
		SoundManager._instance.ButtonDabao(1f);
		yield break;
	}

	public void changeScrollValue(Level level)
	{
		this.scrollValueBar[this.worldNumber].value = level.valueOfScroll;
	}

	private IEnumerator changeValueOfScroll(Level value)
	{
		Debug.Log(string.Concat(new object[]
		{
			this.scrollValueBar[this.worldNumber].value,
			"     ",
			value.valueOfScroll
		}));
		yield return new WaitForSeconds(2f);
		this.scrollValueBar[this.worldNumber].value = value.valueOfScroll;
		Debug.Log(string.Concat(new object[]
		{
			this.scrollValueBar[this.worldNumber].value,
			"     ",
			value.valueOfScroll
		}));
		yield break;
	}

	public void closeOfferPack()
	{
		this.mainMenuUi.closeOfferPack();
	}

	public void ShowWhyLevelCantOpen(int requiredKeys, bool isLevel)
	{
		if (isLevel)
		{
			this.informationDialogueText.text = string.Concat(new string[]
			{
				"You need ",
				requiredKeys.ToString(),
				" keys to play this level, You've ",
				PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString(),
				" keys, Play the previous levels to find the remaining keys!!!"
			});
		}
		else
		{
			this.informationDialogueText.text = string.Concat(new string[]
			{
				"You need ",
				requiredKeys.ToString(),
				" keys to open new World, You've ",
				PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString(),
				" keys, Play the previous levels to find the remaining keys!!!"
			});
		}
		this.showInformationDialogue();
		return;
	}

	public void ShowWhyLevelCantOpenAssetBundle()
	{
		this.informationDialogueText.text = "Asset Downloading Required";
		this.showInformationDialogue();
	}

	private void showInformationDialogue()
	{
		SoundManager._instance.popUpSound(0.3f);
		this.informationDialogue.transform.parent.gameObject.SetActive(true);
		this.informationDialogue.SetActive(true);
		ShortcutExtensions.DOScale(this.informationDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.informationDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	public void activeScrolView(int scrolViewNumber)
	{
		for (int i = 0; i < this.scrolViews.Length; i++)
		{
			if (scrolViewNumber == i)
			{
				this.worldNumber = i;
				this.scrolViews[i].SetActive(true);
			}
			else
			{
				this.scrolViews[i].SetActive(false);
			}
		}
	}

	public void playAnimationsOfLevel()
	{
		for (int i = 0; i < this.level.Length; i++)
		{
			this.level[i].GetComponent<Level>().levelNumber = i + 1;
			this.level[i].playAnimations();
		}
		if (PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn, 0) == 1)
		{
			if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME > 0)
			{
				PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 0);
				this.showTargetScreen();
			}
		}
	}

	public void updateKeys()
	{
		int i = 0;
		while (i < this.newEateryText.Length)
		{
			this.newEateryText[i].text = PlayerPrefs.GetInt(GameConstants.keyValue, 0).ToString();
			i++;
		}
	}

	public void addCoins(int coins)
	{
		SoundManager._instance.coinsSubtractSound(0.1f);
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
		this.showCoins();
	}

	public void showTargetScreen()
	{
		this.commonDataOfTargetScreen();
		this.targetScreen.transform.parent.gameObject.SetActive(true);
		this.targetScreen.SetActive(true);
		ShortcutExtensions.DOScale(this.targetScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.targetScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
			base.StartCoroutine(this.ButtonDabaoSound());
		}
		);
	}

	public void hideTargetScreen()
	{
		ShortcutExtensions.DOScale(this.targetScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.targetScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
			this.targetScreen.SetActive(false);
		}
		);
	}

	public void clickOnPlayButtonOfTargetScreen()
	{
		ConsoliGSSUtills.hideBanner();
		this.upgradeItemManager.updateAllItemStatus();
		SoundManager._instance.buttonSound(0.3f);
		if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
		{
			if (ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME < 5 && PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
			{
				this.shopDialog.transform.parent.gameObject.SetActive(true);
				this.shopDialog.SetActive(true);
				ShortcutExtensions.DOScale(this.shopDialog.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
				{
					ShortcutExtensions.DOScale(this.shopDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
				}
				);
				this.ObjectiveScreen.SetActive(false);
			}
			else
			{
				base.StartCoroutine(this.Load());
			}
		}
		else
		{
			base.StartCoroutine(this.Load());
		}
	}

	public void showNoJobAvailableDialogue()
	{
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
		this.noJobAvailableDialogue.transform.parent.gameObject.SetActive(true);
		this.noJobAvailableDialogue.SetActive(true);
		ShortcutExtensions.DOScale(this.noJobAvailableDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.noJobAvailableDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	public void clickOnCrossButtonOfDialogue(GameObject dialogue)
	{
		Tutorial.instance.offTutorial();
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popDownSound(0.3f);
		ShortcutExtensions.DOScale(dialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(dialogue.transform, new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				this.targetContent.SetActive(false);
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
		ShortcutExtensions.DOScale(this.noJobAvailableDialogue.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.noJobAvailableDialogue.transform, new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate
			{
				this.noJobAvailableDialogue.transform.parent.gameObject.SetActive(false);
				this.noJobAvailableDialogue.SetActive(false);
			}
			);
		}
		);
	}

	public void clickOnUpgradeButton()
	{
		PlayerPrefs.SetInt(GameConstants.upgradeClickedToturial, 1);
		Tutorial.instance.offTutorial();
		this.targetScreen.transform.parent.gameObject.SetActive(false);
		this.targetScreen.SetActive(false);
		SoundManager._instance.buttonSound(0.3f);
		SoundManager._instance.popUpSound(0.3f);
		this.upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].transform.parent.gameObject.SetActive(true);
		this.upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].SetActive(true);
		this.upgradeItemManager.upgradeWindows[ItemsEconomy.instance.gpNumber].transform.GetChild(0).gameObject.SetActive(true);
	}

	public void clickOnShowTargetContent()
	{
		SoundManager._instance.buttonSound(0.3f);
		this.targetContent.SetActive(true);
	}

	public void LoadingScreen(int levelNumber)
	{
		if (this.isPressed)
		{
			return;
		}
		PlayerPrefs.SetInt(GameConstants.levelNumber + (levelNumber + 1), 1);
		this.isPressed = true;
		this.playAnimationsOfLevel();
	}

	private IEnumerator Load()
	{
		yield return new WaitForSeconds(0f);
		this.mainMenuUi.loadScene();
		yield break;
	}

	public void showCoins()
	{
		this.mainMenu.showCoins();
	}

	public void showGems()
	{
		this.mainMenu.showGems();
	}

	public void showEnergyLowMsg()
	{
		this.informationDialogueText.text = "You don't have enough energy to play this level, Buy some energy";
		this.showInformationDialogue();
	}

	public void showObjectiveScreen(int bonusLevelNumber)
	{
		this.bonusLevelDialog.SetActive(false);
		if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1 && PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
		{
			this.playButton_ObjectiveScreen.GetComponent<Image>().sprite = this.playButtonGems;
		}
		else
		{
			PlayerPrefs.SetInt(GameConstants.BunusPlayObjective, 1);
			this.playButton_ObjectiveScreen.GetComponent<Image>().sprite = this.playButtonEnergy;
		}
		if (bonusLevelNumber == 1)
		{
			this.ObjectiveScreen.transform.GetChild(1).GetComponent<Image>().sprite = this.bonusLevel1;
		}
		else
		{
			this.ObjectiveScreen.transform.GetChild(1).GetComponent<Image>().sprite = this.bonusLevel2;
		}
		this.commonDataOfTargetScreen();
		this.ObjectiveScreen.transform.parent.gameObject.SetActive(true);
		this.ObjectiveScreen.SetActive(true);
		ShortcutExtensions.DOScale(this.ObjectiveScreen.transform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
		{
			ShortcutExtensions.DOScale(this.ObjectiveScreen.transform, new Vector3(1f, 1f, 1f), 0.2f);
		}
		);
	}

	public void BonusLevelClicked()
	{
		SoundManager._instance.buttonSound(0.3f);
		if (PlayerPrefs.GetInt(GameConstants.levelNumber + 41, 0) == 1)
		{
			SoundManager._instance.popUpSound(0.3f);
			this.bonusLevelDialog.transform.parent.gameObject.SetActive(true);
			this.bonusLevelDialog.SetActive(true);
			ShortcutExtensions.DOScale(this.bonusLevelDialog.transform, new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(delegate
			{
				ShortcutExtensions.DOScale(this.bonusLevelDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
			}
			);
		}
		else
		{
			SoundManager._instance.popUpSound(0.3f);
			this.unlockBonusLevelDialog.transform.parent.gameObject.SetActive(true);
			this.unlockBonusLevelDialog.SetActive(true);
			ShortcutExtensions.DOScale(this.unlockBonusLevelDialog.transform, new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(delegate
			{
				ShortcutExtensions.DOScale(this.unlockBonusLevelDialog.transform, new Vector3(1f, 1f, 1f), 0.2f);
			}
			);
		}
	}

	private void commonDataOfTargetScreen()
	{
		this.levelNumber = ItemsEconomy.instance.levelNumber;
		this.subLevelNumber = ItemsEconomy.instance.subLevelNumber;
		this.targetLTime = ItemsEconomy.instance.targetTime;
		this.targetLDishes = ItemsEconomy.instance.targetDishes;
		this.targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
		this.targetLCoins = ItemsEconomy.instance.targetCoins;
		this.sideTargetNumber = ItemsEconomy.instance.sideTarget;
		for (int i = 0; i < this.levelCounterStars.Length; i++)
		{
			this.levelCounterStars[i].sprite = this.levelCounterStarSprite[0];
		}
		for (int j = 0; j < this.subLevelNumber; j++)
		{
			this.levelCounterStars[j].sprite = this.levelCounterStarSprite[1];
		}
		for (int k = 0; k < this.keysOnLevelTarget.Length; k++)
		{
			if (ItemsEconomy.instance.keyNumber == k)
			{
				this.keysOnLevelTarget[k].enabled = true;
			}
			else
			{
				this.keysOnLevelTarget[k].enabled = false;
			}
		}
		this.fillerOfLevelCounter.fillAmount = (float)this.subLevelNumber / 2f;
		this.textForLevelNumber.text = "Level " + this.levelNumber.ToString() + " - " + (this.subLevelNumber + 1).ToString();
		if (this.sideTargetNumber > 0)
		{
			this.sideTarget.sprite = this.sideTargetImages[this.sideTargetNumber];
			this.sideTarget.enabled = true;
		}
		else
		{
			this.sideTarget.enabled = false;
		}
		if (this.targetLCoins > 0)
		{
			this.targetTextForNotification = "Earn " + this.targetLCoins.ToString() + " coins";
			this.targetImage.sprite = this.targetedIcons[0];
			this.targetText.text = this.targetLCoins.ToString();
		}
		else if (this.targetLDishes > 0)
		{
			this.targetTextForNotification = "Serve " + this.targetLDishes.ToString() + " dishes";
			this.targetImage.sprite = this.targetedIcons[1];
			this.targetText.text = this.targetLDishes.ToString();
		}
		else if (this.targetLThumbsUp > 0)
		{
			this.targetTextForNotification = "Get " + this.targetLThumbsUp.ToString() + " thumbs up";
			this.targetImage.sprite = this.targetedIcons[2];
			this.targetText.text = this.targetLThumbsUp.ToString();
		}
		if (this.targetLTime > 0)
		{
			this.timerTextForNotification = " in " + this.targetLTime.ToString() + " seconds, " + GameConstants.sideTargetText[this.sideTargetNumber];
			this.timer.enabled = true;
		}
		else
		{
			this.timer.enabled = false;
			this.timerTextForNotification = "." + GameConstants.sideTargetText[this.sideTargetNumber];
		}
		if (this.levelNumber > 2 && !this.upgradeItemManager.checkIsAllItemsUpgraded())
		{
			if (PlayerPrefs.GetInt(GameConstants.upgradeClickedToturial, 0) == 0 || PlayerPrefs.GetInt("isThisLEvelUpgradeClicked" + this.levelNumber, 0) == 0)
			{
				if (this.levelNumber < 9)
				{
					PlayerPrefs.SetInt("isThisLEvelUpgradeClicked" + this.levelNumber, 1);
					if (this.levelNumber == 6 || this.levelNumber == 7 || this.levelNumber == 8)
					{
						this.upgradeItemManager.arrows[0].GetComponent<Animator>().enabled = true;
					}
					Tutorial.instance.MoveHandOnPositionAndClick(this.upgradeButton);
				}
			}
			this.playButton.transform.position = this.placeOfPlayButton.transform.position;
			this.upgradeButton.transform.GetChild(0).gameObject.SetActive(true);
			this.upgradeButton.SetActive(true);
			this.upgradeButton.transform.GetChild(0).GetComponent<ExclaimationAnimationHandler>().shouldUpgradeButtonAnimate();
		}
		this.notificationText.text = this.targetTextForNotification + this.timerTextForNotification;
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
