/*
 * Runs when the main menu starts: it resets and sizes DOTween, performs one-time save updates, and
 * decides whether to open the level map directly or show the menu. The level map is a separate
 * object carrying a LevelManager. Opening it pairs activating it, deactivating this menu and
 * calling playAnimationsOfLevel. The remaining public methods forward HUD refreshes to MainMenuUI.
 */
using System.Collections;
using DG.Tweening;
using SimpleLocalNotifications;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    [Header("GameObjects")]
    public MainMenuUI mainMenuUI;
    public GameObject levelSelection;
    
    [Header("Other Variables")]
    public bool isDataClear;

    void Start()
    {


        // Kill any tweens left from a previous scene before re-initialising DOTween with a larger
        // pool.
        DOTween.Clear(true);

        DOTween.Init(recyclingVariables: true, useSafeMode: true, logBehaviour: LogBehaviour.Verbose).SetCapacity(tweenersCapacity: 10000, sequencesCapacity: 5000);

        // One-time trophy backfill: each reached level adds 5, 10 or 15 for a stored sub-level of
        // 1, 2 or 3, so reached levels stored as 1 and 3 give 20. The running total is written
        // after each reached level, so the last write holds the full sum, and other stored values
        // add nothing.
        if(PlayerPrefs.GetInt("TrophyCounterForOldUsers",0) == 0)
        {
            PlayerPrefs.SetInt("TrophyCounterForOldUsers",1);
            int trophyCounter = 0;
            for (int k = 0; k < levelSelection.GetComponent<LevelManager>().level.Length; k++)
            {

                if (PlayerPrefs.GetInt(GameConstants.levelNumber + k, 0) == 1)
                {
                    if (PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + k, 1) == 1)
                    {
                        trophyCounter += 5;
                    }
                    else if (PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + k, 1) == 2)
                    {
                        trophyCounter += 10;
                    }
                    else if (PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + k, 1) == 3)
                    {
                        trophyCounter += 15;
                    }
                    ItemsEconomy.instance.TROPHIES_OWN = trophyCounter;
                    mainMenuUI.GetComponent<MainMenuUI>().showTrophies();
                }
            }
        }

        // First launch only: show the reward panel and set the coin total to 5000.
        if (PlayerPrefs.GetInt(GameConstants.isFirstTime, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.isFirstTime, 1);
            mainMenuUI.firstTimeReward.SetActive(true);
            PlayerPrefs.SetInt(GameConstants.totalCoins, 5000);

        }
       
        SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);
        // A set flag reopens the level map directly. The flag is cleared at the end, so the next
        // start shows the menu unless something sets it again.
        if (PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive, 0) == 1)
        {
            levelSelection.SetActive(true);
            transform.gameObject.SetActive(false);
            levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
          
        }
        else
        {
            levelSelection.SetActive(false);
            transform.gameObject.SetActive(true);
            StartCoroutine(ButtonDabaoSound());

        }

        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,0);
    }

    /// <summary>
    /// Plays the ButtonDabao sound one second after the menu appears.
    /// </summary>
    IEnumerator ButtonDabaoSound()
    {
        yield return new WaitForSeconds(1);
        SoundManager._instance.ButtonDabao(1);
    }

    public void clickOnPlayButton()
    {
        mainMenuUI.isOnLevelScreen = true;
        ConsoliGSSUtills.hideBanner();
        CustomAnalytics.logDesignEvent("play_button_pressed");

        SoundManager._instance.buttonSound(0.3f);
        levelSelection.SetActive(true);
        transform.gameObject.SetActive(false);
        levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
    }

    public void showCoins()
    {
        mainMenuUI.showCoins();
    }

    public void showGems()
    {
        mainMenuUI.showGems();
    }

    public void showEnergy()
    {
        mainMenuUI.showEnergy();
    }
}
