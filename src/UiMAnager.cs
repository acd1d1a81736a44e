/*
 * Drives the in-level pause, exit and energy dialogs and loads scenes, and forwards target, timer,
 * customer and combo updates to the widgets it holds. Dialogs open and close with a two-step
 * DOTween pop, scaling to 1.2 and then back to 1 over 0.2 s each. Game time is frozen with
 * Time.timeScale = 0 only after the pop finishes, and restored to 1 before a closing pop starts.
 * isEscapedPressed keeps the Escape key from opening a second dialog until the continue button
 * clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UiMAnager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject pauseDialogue;
    public GameObject energyDialogue;
    public GameObject loading;


    [Header("Scripts")]
    public TargetedScript targetedScript;
    public TimerOrCustomer timerOrCustomer;
    public Combo combo;
    public Image fillLoadingImage;

    /// <summary>
    /// Set when a dialog is opened by the pause button or Escape, and cleared only in
    /// clickOnContinueButton.
    /// </summary>
    bool isEscapedPressed = false;

    // Use this for initialization
    void Start()
    {
    }

    public void clickOnPauseButton()
    {
        isEscapedPressed = true;
        gameManager.gamePlayUI.SetActive(false);
        SoundManager._instance.buttonSound(.3f);
        SoundManager._instance.popUpSound(.3f);

        ConsoliGSSUtills.showAd(3);

        CustomAnalytics.logDesignEvent("pause_dialog_open");
                pauseDialogue.transform.parent.gameObject.SetActive(true);
        pauseDialogue.SetActive(true);

        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {

            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                // Freezing inside the last OnComplete lets the pop play first; tweens running on
                // scaled time would stall if timeScale were zeroed earlier.
                Time.timeScale = 0;
            });

        });
    }
    public void adComboCoins(int coins)
    {
        combo.doComboOn(coins);
    }
    public int getComboCoins()
    {
        return combo.getComboCoins();
    }
    public void clickOnContinueButton(GameObject dialogue)
    {
        gameManager.gamePlayUI.SetActive(true);
        SoundManager._instance.buttonSound(.3f);
        SoundManager._instance.popDownSound(.3f);
        isEscapedPressed = false;
        // Time is restored before the closing pop because the pop tweens would not advance while
        // timeScale is 0.
        Time.timeScale = 1f;
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {

            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                // After the game ends the parent overlay is left showing and only this dialog is
                // hidden.
                if (!gameManager.isGameCompleted)
                {
                    dialogue.transform.parent.gameObject.SetActive(false);
                }

            timerOrCustomer.resumeClockTime();
            dialogue.SetActive(false);
            });

        });

    }
    public void clickOnExitButton()
    {
        CustomAnalytics.logDesignEvent("exit_from_pause");
        SoundManager._instance.buttonSound(.3f);
        gameManager.gamePlayUI.SetActive(false);
        Time.timeScale = 1f;
        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                pauseDialogue.SetActive(false);
                // A missing key reads as 0, so unless the bonus-level flag was stored as non-zero
                // the player is asked about energy instead of going straight to the main menu.
                if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
                {
                    energyDialogue.SetActive(true);
                    energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
                    {
                        energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
                        {
                            Time.timeScale = 0;
                        });
                   
                    });
                }else
                {
                    loadScene(0);
                }
            
            });
        });

    }

    public void clickOnYesEnergyButton()
    {
        SoundManager._instance.buttonSound(.3f);
        SoundManager._instance.popDownSound(.3f);
        // Leaving through the energy dialog costs one unit of energy and resets boosts before the
        // main menu loads.
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        ConsoliGSSUtills.showAd(1);
        CustomAnalytics.logDesignEvent("exit_from_energylose");
        Time.timeScale = 1;
        gameManager.resetBoosts();
        loadScene(0);
    }

    public void setTargetIconAndTextForCustomerOrTime(int iconNumber,int totalTarget)
    {
        timerOrCustomer.setTargetIconAndText(iconNumber,totalTarget);
    }
    void Update()
    {
        // Escape opens the energy dialog rather than the pause dialog, and only while the level is
        // running and no dialog has been opened yet.
        if (Input.GetKeyDown(KeyCode.Escape)  && !gameManager.isGameCompleted  && !isEscapedPressed)
        {
            isEscapedPressed = true;
            gameManager.gamePlayUI.SetActive(false);
            SoundManager._instance.buttonSound(.3f);
            SoundManager._instance.popUpSound(.3f);
            energyDialogue.transform.parent.gameObject.SetActive(true);
            energyDialogue.SetActive(true);

            energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
            {
                energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
                {
                    Time.timeScale = .0f;

                });
            });
        }
    }
    public void stopTimer()
    {
        timerOrCustomer.stopTime();
    }

    public void setTotalTarget(int currentTask,int targetTotal,int sideTarget)
    {
        targetedScript.setTargetIconAndText(currentTask, targetTotal,sideTarget);
    }
    /// <summary>
    /// Calls subtractCustomer, whereas decreaseCustomer below calls the timer's separate
    /// decreaseCustomer method.
    /// </summary>
    public void decreaseCustomerCounter()
    {
        timerOrCustomer.subtractCustomer();
    }
    public void timeEndOfLevel()
    {
        if (gameManager != null)
        {
            gameManager.timeEndOfLevel(); 
        }
    }
    public void updateTargetedBar(int numberForUpdateBar)
    {
        targetedScript.addToTarget(numberForUpdateBar);
    }

    IEnumerator Load(int number)
    {
            loading.SetActive(true);
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
            Handheld.StartActivityIndicator();
            yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Any number other than 0 loads the GamePlay scene. DOTween.Clear kills all running tweens
    /// before the scene switch.
    /// </summary>
    public void loadScene(int number)
    {
        loading.SetActive(true);
        DOTween.Clear(true);
        if (number == 0)
        {
            StartCoroutine(loadAsync("Main Menu"));
        }
        else
        {
            StartCoroutine(loadAsync("GamePlay"));
        }
    }

    /// <summary>
    /// Yields once per frame while the scene loads and copies operation.progress, a value from 0 to
    /// 1, onto the loading bar's fill amount, logging each step.
    /// </summary>
    IEnumerator loadAsync(string levelName)
    {
        AsyncOperation operation = Application.LoadLevelAsync(levelName);
        while (!operation.isDone)
        {
            yield return operation.isDone;
            fillLoadingImage.fillAmount = operation.progress;
            Debug.Log("loading progress: " + operation.progress);
        }
        Debug.Log("load done");
    }
    public void addSecondsTime()
    {
        timerOrCustomer.addSecondsTime();
    }
    public void decreaseCustomer()
    {
        timerOrCustomer.decreaseCustomer();
    }
}
