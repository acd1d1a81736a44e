/*
 * Runs the main menu's HUD, settings button fan, dialogues, sound and music toggles, and scene
 * loading. Energy and candies are recalculated through their handlers on Start and on resume, and
 * saved on pause and on disable. The rewarded-video handler is subscribed in OnEnable and removed
 * in OnDisable, and it pays out only when GameConstants.checkForWatchVideo holds the tag set by
 * clickOnGetFreeCoins. Dialogues open and close with short scale pops, and closing deactivates
 * them only after the tweens end.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SimpleLocalNotifications;

public class MainMenuUI : MonoBehaviour
{
    public Boosts boost;

    [Header("Managers")]
    public MainMenu mainMenu;
    public EnergyHandler energyHandler;
    public CandiesHandler candiesHandler;
    public OfferPackManager offerPackManager;

    public GameObject mainMenuScreen;
    public GameObject levelSelectionScreen;
    public GameObject loading;

    [Header("GameObjects")]
    public GameObject settingsButtons;
    public GameObject exitDialogue;
    /// <summary>
    /// Target position for each settings child by index; needs at least as many entries as
    /// settingsButtons has children.
    /// </summary>
    public GameObject[] buttonsPosition;
    public GameObject settingDialogue;
    public GameObject consentDialogue;
    public GameObject gamecenterDialogue;
    public GameObject firstTimeReward;

    [Header("UI Elements")]
    public Image fillLoadingImage;
    public Image sound;
    public Image music;
    public Image  coinsForShowOnBar;
    public Image  gemsForShowOnBar;
    public Image  trophiesForShowOnBar;
    public Text textForCoins;
    public Text textForGems;
    public Text textForTrophies;
    public Text gameVersion;
    /// <summary>
    /// Index 0 is the on sprite and 1 the off sprite; musicImages uses the same order.
    /// </summary>
    public Sprite[] soundImages;
    public Sprite[] musicImages;

    [Header("Other Variables")]
    public bool toggleSettings;
    /// <summary>
    /// True while the level map is shown; it blocks the Escape exit dialogue.
    /// </summary>
    public bool isOnLevelScreen;
    
  
    /// <summary>
    /// Latches once Escape opens the exit dialogue; clickOnPlayOn clears it.
    /// </summary>
    bool isEscapePressed;

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so the handler is attached only while this object
        // is active.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardOnRewardedVideo;
    }

  

    void Start()
    {
        // Unset preferences default to 1, which shows the on sprite.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
        {
            sound.sprite = soundImages[0];
        }
        else
        {
            sound.sprite = soundImages[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
        {
            music.sprite = musicImages[0];
        }
        else
        {
            music.sprite = musicImages[1];
        }
        
        energyHandler.calculateEnergy();
        candiesHandler.calculatecandies();

        // The offer pack check runs only when shouldTargetScreenOn is 0.
        if(PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn,0) == 0)
        {
            offerPackManager.showAvailabeOfferPack(false);
        }

        gameVersion.text = "Version : "+ Application.version;
        showCoins();
        showGems();
        showTrophies();
        SpinWheel.spinWheel.initializeSpin();
    }

    void OnDisable()
    {
        // Energy and candies are saved whenever the menu goes inactive, including when the scene
        // unloads.
        saveEnergyValues();
        saveCandiesValue();
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardOnRewardedVideo;
    }

    void saveEnergyValues()
    {
        energyHandler.saveEnergyValuesOnApplicationQuit();
    }

    void saveCandiesValue()
    {
        candiesHandler.savecandiesValuesOnApplicationQuit();
    }

    
    public void showEnergy()
    {
        energyHandler.showEnergy();
    }

    void showEnergyOnScreen()
    {
        energyHandler.showEnergyOnScreen();
    }


    public void clickOnPrivacyButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        consentDialogue.SetActive(true);
        CustomAnalytics.logDesignEvent("privacy_button_clicked");
    }


    public void clickOnBuyEnergyDialogue()
    {
        energyHandler.clickOnBuyEnergyDialogue();
        CustomAnalytics.logDesignEvent("get_energy_opened");
    }

    public void clickOnBuyCandiesDialogue()
    {
        candiesHandler.clickOnBuycandiesDialogue();
        CustomAnalytics.logDesignEvent("get_candies_opened");
    }


    /// <summary>
    /// DOTween is cleared before leaving so tweens on this scene's objects stop. A gpNumber above 2
    /// picks the second gameplay scene.
    /// </summary>
    public void loadScene()
    {
        loading.SetActive(true);
        DOTween.Clear(true);
        Debug.Log("GamePlayNumber: " + ItemsEconomy.instance.gpNumber);
        if (ItemsEconomy.instance.gpNumber > 2)
        {
            StartCoroutine(loadAsync("GamePlay Little Inida"));
        }
        else
        {
            StartCoroutine(loadAsync("GamePlay"));
        }
    }

    /// <summary>
    /// Yielding a bool waits one frame, so the fill image follows the load progress each frame
    /// until the operation is done.
    /// </summary>
    IEnumerator loadAsync(string levelName)
    {
        AsyncOperation operation = Application.LoadLevelAsync(levelName);

        while (!operation.isDone)
        {
            yield return operation.isDone;
            fillLoadingImage.fillAmount = operation.progress;
        }
        Debug.Log("load done");
    }

    public void clickOnBuyEnergyButton()
    {
        energyHandler.clickOnBuyEnergyButton();
        CustomAnalytics.logDesignEvent("buy_energy_from_diamond");
    }

    public void clickOnBuyCandiesButton()
    {
        candiesHandler.clickOnBuycandiesButton();
        CustomAnalytics.logDesignEvent("buy_candies_from_diamond");
    }

    public void closeEnergyDialogue(int number)
    {
        energyHandler.closeEnergyDialogue(number);
        CustomAnalytics.logDesignEvent("get_energy_closed");
    }

    public void closeCandiesDialogue(int number)
    {
        candiesHandler.closecandiesDialogue(number);
        CustomAnalytics.logDesignEvent("get_candies_closed");
    }

    /// <summary>
    /// Tags the video request so rewardOnRewardedVideo knows it started from the main menu.
    /// </summary>
    public void clickOnGetFreeCoins()
    {
        GameConstants.checkForWatchVideo = "MainMenucheck";
        SoundManager._instance.buttonSound(0.3f);
        CustomAnalytics.logDesignEvent("Watch Video button Clicked");
        ConsoliGSSUtills.showRewardedVideo();
        CustomAnalytics.logDesignEvent("rewarded_ad_shown_coins");
    }

    public void rewardOnRewardedVideo()
    {
        // Only videos tagged MainMenucheck pay here. The coin property is assigned 10 through its
        // setter, the bar is refreshed, and rewarded slot 4 is loaded again for the next request.
        if (GameConstants.checkForWatchVideo == "MainMenucheck")
        {
            ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 10;
            showCoins();
            SoundManager._instance.coinsAddSound(0.1f);
            ConsoliAds.Instance.LoadRewarded(4);
            CustomAnalytics.logDesignEvent("ad_reward_coins");


        }
    }

    public void clickOnMoreApp()
    {
        Application.OpenURL(ConsoliAds.Instance.gpMoreAppsURL);
        moveButtonsBack();
        CustomAnalytics.logDesignEvent("Click_On_More_App_buttons");
        CustomAnalytics.logDesignEvent("more_apps");
    }

    /// <summary>
    /// Opens the sign-in dialogue and its parent overlay with a 1.1x pop, then collapses the
    /// settings fan.
    /// </summary>
    public void clickOnGameCenter()
    {
        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popUpSound(1);
        gamecenterDialogue.SetActive(true);
        gamecenterDialogue.transform.parent.gameObject.SetActive(true);

        gamecenterDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            gamecenterDialogue.transform.DOScale(Vector3.one, 0.3f);

        });
        moveButtonsBack();
    }

    public void signInGameCenter()
    {
        // Sign-in errors are only logged; the dialogue closes either way.
        try
        {
            GoogleGameCenter.beginSignIn();
        }
        catch (Exception e)
        {
            Debug.Log("Error While Sigining to GoogleGameCenter::" + e);
        }
        closeGameCenterDialogue();
    }

    public void signOutGameCenter()
    {
        // Sign out only when signed in; the dialogue closes in both cases.
        if (GoogleGameCenter.isSignedIn())
        {
            GoogleGameCenter.signOut();
        }
        closeGameCenterDialogue();

    }

    public void closeGameCenterDialogue()
    {
        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popUpSound(1);

        // Both objects are deactivated only after the two 0.3 s tweens finish, so the pop plays
        // before the dialogue disappears.
        gamecenterDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            gamecenterDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                gamecenterDialogue.SetActive(false);
                gamecenterDialogue.transform.parent.gameObject.SetActive(false);
            });
        });
    }

    public void clickOnPlayOn()
    {
        // Clearing the latch lets Escape open the exit dialogue again.
        isEscapePressed = false;
        clickOnCrossOfDialogues(exitDialogue);
        CustomAnalytics.logDesignEvent("back_button_clicked");
    }

    public void clickOnSettingsButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        CustomAnalytics.logDesignEvent("settings_button_clicked");
        // The first press moves child i to buttonsPosition[i] over 0.3 s; the next press collapses
        // them.
        if (!toggleSettings)
        {
            toggleSettings = true;
            SoundManager._instance.popUpSound(0.3f);
            for (int i = 0; i < settingsButtons.transform.childCount; i++)
            {
                settingsButtons.transform.GetChild(i).gameObject.SetActive(true);
                settingsButtons.transform.GetChild(i).DOMove(buttonsPosition[i].transform.position, 0.3f);
            }
        }
        else
        {
            moveButtonsBack();
        }
    }


    /// <summary>
    /// Each child slides back to the container's position over 0.3 s, and active ones are switched
    /// off after the same delay by doOffObjects. Several dialogue openers call this, so its sounds
    /// play then too.
    /// </summary>
    void moveButtonsBack()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);

        toggleSettings = false;

        for (int i = 0; i < settingsButtons.transform.childCount; i++)
        {
            settingsButtons.transform.GetChild(i).DOMove(settingsButtons.transform.position, 0.3f);
            if (settingsButtons.transform.GetChild(i).gameObject.activeSelf)
            {
                StartCoroutine(doOffObjects(settingsButtons.transform.GetChild(i).gameObject));
            }
        }
    }

   

    public void clickOnToggleSound()
    {
        // Flips only the stored sound flag and the sprite; nothing is played or stopped here.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
        {
            sound.sprite = soundImages[1];

            PlayerPrefs.SetInt(GameConstants.soundStatus, 0);
        }
        else
        {
            sound.sprite = soundImages[0];

            PlayerPrefs.SetInt(GameConstants.soundStatus, 1);
        }
        CustomAnalytics.logDesignEvent("sound_button_clicked");
    }

    public void clickOnToggleMusic()
    {
        // Unlike sound, music is also stopped or restarted at once.
        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
        {
            music.sprite = musicImages[1];

            PlayerPrefs.SetInt(GameConstants.musicStatus, 0);
            SoundManager._instance.stopMusic();
        }
        else
        {
            music.sprite = musicImages[0];

            PlayerPrefs.SetInt(GameConstants.musicStatus, 1);

            SoundManager._instance.playMusic();
        }
        CustomAnalytics.logDesignEvent("music_button_clicked");
    }

    /// <summary>
    /// Opens any dialogue that sits under a parent overlay. The parent is activated first so the
    /// child can show, then a 1.2x pop runs over 0.4 s. It also collapses the settings fan, and the
    /// shop analytics event fires for every dialogue opened here, including the exit dialogue.
    /// </summary>
    public void clickOnAboutUsOrShop(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(0.3f);

        SoundManager._instance.popDownSound(0.3f);

        dialogue.transform.parent.gameObject.SetActive(true);
        dialogue.SetActive(true);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        });
        moveButtonsBack();
        CustomAnalytics.logDesignEvent("shop_opened_plus_button");
    }

    /// <summary>
    /// Mirrors the opener: pop to 1.2 and back, then deactivate the parent and the dialogue after
    /// 0.4 s.
    /// </summary>
    public void clickOnCrossOfDialogues(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(0.3f);

        SoundManager._instance.popUpSound(0.3f);

        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
            {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            });
        });
    }

    public void clickOnLinkButtons(string link)
    {
        SoundManager._instance.buttonSound(0.3f);
        Application.OpenURL(link);
        CustomAnalytics.logDesignEvent("external_link_button_linked");
    }

    /// <summary>
    /// The 0.3 s wait matches the slide-back tween in moveButtonsBack.
    /// </summary>
    IEnumerator doOffObjects(GameObject button)
    {
        yield return new WaitForSeconds(0.3f);
        button.SetActive(false);
    }

    /// <summary>
    /// Returns from the level map to the menu; clearing isOnLevelScreen lets Escape open the exit
    /// dialogue again.
    /// </summary>
    public void clickOnHomeButton()
    {
        isOnLevelScreen = false;
        SoundManager._instance.soundAudioSource.Stop();
        SoundManager._instance.buttonSound(1);
        mainMenuScreen.SetActive(true);
        levelSelectionScreen.SetActive(false);
        CustomAnalytics.logDesignEvent("home_menu_button_clicked");
    }

    public void clickOnQuitButton()
    {
        SoundManager._instance.buttonSound(1);
        Application.Quit();
        CustomAnalytics.logDesignEvent("quit_button_clicked");
    }

    /// <summary>
    /// Each show method plays its bar Animation and reloads the text from ItemsEconomy, so one must
    /// be called after any change to the value.
    /// </summary>
    public void showCoins()
    {
        
        coinsForShowOnBar.GetComponent<Animation>().Play();
        textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
    }

    public void showGems()
    {
        gemsForShowOnBar.GetComponent<Animation>().Play();
        textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();
    }

    public void showTrophies()
    {
        trophiesForShowOnBar.GetComponent<Animation>().Play();
        textForTrophies.text = ItemsEconomy.instance.TROPHIES_OWN.ToString();
    }

    void Update()
    {
        // GetKey stays true while Escape is held, so the latch keeps the exit ad and dialogue from
        // repeating every frame; nothing happens while the level map is shown.
        if (Input.GetKey(KeyCode.Escape) && !isEscapePressed && !isOnLevelScreen)
        {
            isEscapePressed = true;
            ConsoliGSSUtills.showAd(0);
            CustomAnalytics.logDesignEvent("Exit_Ad_Shown");
            CustomAnalytics.logDesignEvent("Banner_hide_exit_dialogue_shown");
            clickOnAboutUsOrShop(exitDialogue);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Save when going to the background and recalculate through the handlers when coming back.
        if (pauseStatus)
        {
            saveEnergyValues();
            saveCandiesValue();
            Debug.Log("Application goes in Background");
        }
        else
        {
            Debug.Log("Application comin in Front");
            energyHandler.calculateEnergy();
            candiesHandler.calculatecandies();
        }
    }

    public void closeOfferPack()
    {
        offerPackManager.closeOfferPack();
    }

    public void clickOnShowLeaderTrophies()
    {
        SoundManager._instance.buttonSound(1);
        // Players who are signed out get the sign-in flow instead of the leaderboard.
        if(GoogleGameCenter.isSignedIn())
        {
            GoogleGameCenter.showLeaderboard(GameConstants.leaderboard_high_scores);
        }
        else
        {
            GoogleGameCenter.beginSignIn();
        }
    }

    /// <summary>
    /// Forwards to the level map's LevelManager with false as the second argument, where
    /// Level.selectLevel passes true.
    /// </summary>
    public void ShowWhyWorldCantOpen(int keysNeeded)
    {
        levelSelectionScreen.GetComponent<LevelManager>().ShowWhyLevelCantOpen(keysNeeded,false);
    } 
}
