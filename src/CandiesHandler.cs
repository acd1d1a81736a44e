/*
 * Runs the candy refill cycle. When the total reaches zero, it stores a start time in PlayerPrefs,
 * counts down each second in the hour, minute and second fields, and on expiry resets the total to
 * candiesBuyAndAdd. calculatecandies is the entry point: it grants the starting candies once, then
 * rebuilds the remaining time from the snapshot that OnDestroy saves, and then calls showcandies.
 * The buy dialogue lets the player pay gems for each missing candy to refill at once, or sends
 * them to the shop. The PlayerPrefs timer keys are shared with Candies.GetHoursRemaining.
 */
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.UI;
using SimpleLocalNotifications;
using DG.Tweening;

public class CandiesHandler : MonoBehaviour
{
    [Header("Managers")]
    public MainMenuUI mainMenuUI;

    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject candiesBuyDialogue;

    public GameObject shopDialogue;
    public GameObject buyButtonOfBuycandies;

    [Header("UI Elements")]
    public Image candiesForShowOnBar;

    public Text textForcandies;
    public Text candiesBuyInfo;
    public Text textForcandiesRefillTimer;
    public Text fullcandiesText;

    [Header("Other Variables")]
    public int hourForCountDown;

    public int minForCountDown;
    public int secForCountDown;

    public int minDiffForAddingcandiestime;
    public int gemsPercandies;
    public long currentMiliSeconds;
    public long storedMiliSeconds;
    public long diffMiliSecondsForAddingcandies;
    public int buyStatus;
    public int candiesRefillTimer;
    /// <summary>
    /// This is both the starting grant and the amount every refill or purchase resets the total to.
    /// </summary>
    public int candiesBuyAndAdd;

    /// <summary>
    /// This holds the running countdown, so it can be stopped before another one starts.
    /// </summary>
    private Coroutine candiesRefillCoroutine;

    // Start is called before the first frame update
    private void Start()
    {
    }

    public void calculatecandies()
    {
        if (PlayerPrefs.GetInt(GameConstants.firstTimeGiveCandies, 0) == 0)
        {
            // The flag is set first, so the starting grant happens only on the first call ever.
            PlayerPrefs.SetInt(GameConstants.firstTimeGiveCandies, 1);
            ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME = candiesBuyAndAdd;
        }
        // If no countdown is running, the time fields keep their current values.
        if (PlayerPrefs.GetInt(GameConstants.isTimerRunningForCandies, 0) == 1)
        {
            String storedStringMiliSeconds = PlayerPrefs.GetString(GameConstants.candiesTimeInMiliSecondsToStore, (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond).ToString());
            storedMiliSeconds = Convert.ToInt64(storedStringMiliSeconds);

            currentMiliSeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;

            int timeToStore = PlayerPrefs.GetInt(GameConstants.candiesTimeToStore, 0);

            if (PlayerPrefs.GetInt(GameConstants.isCandiesTimeInMiliSecondsStoreForDifference, 0) == 1)
            {
                string timeInMilliSecondsForDifference = PlayerPrefs.GetString(GameConstants.candiesTimeInMiliSecondsForDifference, "120");
                long storedMiliSecondsForDifference = Convert.ToInt64(timeInMilliSecondsForDifference);

                diffMiliSecondsForAddingcandies = currentMiliSeconds - storedMiliSecondsForDifference;
                int sec = (int)(diffMiliSecondsForAddingcandies / 1000);
                minDiffForAddingcandiestime = sec / 60;
            }
            else
            {
                minDiffForAddingcandiestime = 0;
            }

            // For example, 7200 seconds saved and 1800 seconds away gives 5400 left, which is 90
            // minutes, shown as 01:30:00.
            currentMiliSeconds = currentMiliSeconds - storedMiliSeconds;
            int elapsedSeconds = (int)(currentMiliSeconds / 1000);

            int finalRemainingTime = timeToStore - elapsedSeconds;
            if (finalRemainingTime > 0)
            {
                int mins = finalRemainingTime / 60;
                int secsInMin = mins * 60;
                secForCountDown = finalRemainingTime - secsInMin;
                minForCountDown = mins;
                hourForCountDown = 0;
                if (minForCountDown > 59)
                {
                    hourForCountDown = minForCountDown / 60;
                    minForCountDown = minForCountDown % 60;
                }
            }
            else
            {
                hourForCountDown = 0;
                minForCountDown = 0;
                secForCountDown = 0;
            }
        }

        // The old coroutine is stopped before showcandies may start a new one, so two loops never
        // decrement the same fields.
        if (candiesRefillCoroutine != null)
        {
            StopCoroutine(candiesRefillCoroutine);
        }

        showcandies();
    }

    private void OnDestroy()
    {
        savecandiesValuesOnApplicationQuit();
    }

    /// <summary>
    /// Converts the live h:m:s countdown to total seconds and stores it with the current timestamp,
    /// so the next calculatecandies can subtract the time spent away. For example, 1:16:40 gives 76
    /// minutes, then 4560 + 40 = 4600 seconds.
    /// </summary>
    public void savecandiesValuesOnApplicationQuit()
    {
        if (PlayerPrefs.GetInt(GameConstants.isTimerRunningForCandies, 0) == 1)
        {
            currentMiliSeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
            string currenttimeInMilliseconds = currentMiliSeconds.ToString();

            PlayerPrefs.SetString(GameConstants.candiesTimeInMiliSecondsToStore, currenttimeInMilliseconds);

            int hourToMinute = hourForCountDown * 60;

            int minutes = minForCountDown + hourToMinute;

            int minTosecs = minutes * 60;

            minTosecs = minTosecs + secForCountDown;

            PlayerPrefs.SetInt(GameConstants.candiesTimeToStore, minTosecs);
        }
    }

    #region CandiesRefillingRegion

    public void showcandies()
    {
        // At zero or below, the refill start time is recorded only once, guarded by the saved
        // flag, but a new countdown coroutine is started on every call.
        if (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME <= 0)
        {
            if (PlayerPrefs.GetInt(GameConstants.isCurrentTimeSavedForCandies, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForCandies, 1);
                calculateTimerForRefillcandies();
            }
            candiesRefillCoroutine = StartCoroutine(counterStartForcandies());

            // The notification is scheduled once per empty cycle. Candies.OnClick clears the
            // FreeCandiesTimer flag again.
            if (PlayerPrefs.GetInt("FreeCandiesTimer", 0) == 0)
            {
                PlayerPrefs.SetInt("FreeCandiesTimer", 1);
                LocalNotifications.SchedulewithCallBack(2, Application.productName, "You Have Received Free Candies, Lets Play To Finish the Levels", false);
            }

            textForcandies.text = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString();
            textForcandies.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            showcandiesOnScreen();
        }
    }

    /// <summary>
    /// Starts a countdown with the hour field set to 2 and marks the timer running.
    /// candiesTimeToStore is not written here; savecandiesValuesOnApplicationQuit writes it.
    /// </summary>
    private void calculateTimerForRefillcandies()
    {
        hourForCountDown = 2;
        currentMiliSeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;

        Debug.Log("Mili Seconds: " + currentMiliSeconds);
        string currenttimeInMilliseconds = currentMiliSeconds.ToString();

        //To get the diff minutes
        PlayerPrefs.SetInt(GameConstants.isCandiesTimeInMiliSecondsStoreForDifference, 1);
        PlayerPrefs.SetString(GameConstants.candiesTimeInMiliSecondsForDifference, currenttimeInMilliseconds);

        PlayerPrefs.SetInt(GameConstants.isTimerRunningForCandies, 1);
    }

    public void showcandiesOnScreen()
    {
        if (candiesForShowOnBar != null)
        {
            // Only the image is null-checked, so the image must also carry an Animation component.
            candiesForShowOnBar.GetComponent<Animation>().Play();
        }

        textForcandies.transform.parent.gameObject.SetActive(true);
        textForcandies.text = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString();
        Debug.Log("Showing Candy Count" + ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString());
    }

    public void clickOnBuycandiesDialogue()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);

        // The price is the missing candies times gemsPercandies. For example, a refill amount of
        // 5, a current total of 2 and 10 gems per candy costs 30 gems. The price is shown whether
        // or not it is affordable.
        if (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME < candiesBuyAndAdd)
        {
            if (ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME >= (candiesBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME) * gemsPercandies)
            {
                candiesBuyInfo.text = ((candiesBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME) * gemsPercandies).ToString();
                // buyStatus 0 means the player can afford it and 1 means they cannot.
                // clickOnBuycandiesButton reads this value later.
                buyStatus = 0;
            }
            else
            {
                candiesBuyInfo.text = ((candiesBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME) * gemsPercandies).ToString();
                buyStatus = 1;
            }
            buyButtonOfBuycandies.SetActive(true);
            fullcandiesText.enabled = false;
        }
        else
        {
            textForcandiesRefillTimer.text = "Time to Refill candies : ---";
            fullcandiesText.enabled = true;
            buyButtonOfBuycandies.SetActive(false);
        }
        // The parent is activated first, because a child under an inactive parent stays hidden.
        candiesBuyDialogue.transform.parent.gameObject.SetActive(true);
        candiesBuyDialogue.SetActive(true);

        candiesBuyDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            candiesBuyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    public void clickOnBuycandiesButton()
    {
        if (buyStatus == 0)
        {
            // Gems are charged before the refill, because setFullcandies sets the total to
            // candiesBuyAndAdd, which would make the price computed here zero.
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME((candiesBuyAndAdd - ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME) * gemsPercandies);
            commonThingsOncandiesTimerUp();
            mainMenuUI.showGems();
        }
        else
        {
            shopDialogue.SetActive(true);
            shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {
                shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            });
        }
        closecandiesDialogue(buyStatus);
    }

    public void closecandiesDialogue(int number)
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);
        // Shrinks in two tweens before hiding. With number 0 the parent is hidden too; any other
        // value hides only the dialogue.
        candiesBuyDialogue.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f).OnComplete(() =>
        {
            candiesBuyDialogue.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f).OnComplete(() =>
            {
                if (number == 0)
                {
                    candiesBuyDialogue.transform.parent.gameObject.SetActive(false);
                }
                candiesBuyDialogue.SetActive(false);
            });
        });
    }

    public void clickOnCrossOfDialogues(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);

        // This close works for any dialogue passed in. After a brief overshoot, it hides both the
        // dialogue and its parent.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            });
        });
    }

    private IEnumerator counterStartForcandies()
    {
        while (true)
        {
            // The current value is displayed before it is decremented, so the text shows the state
            // at the start of each second.
            textForcandiesRefillTimer.text = "Free Candies in : " + string.Format("{0:D2}:{1:D2}:{2:D2}", hourForCountDown, minForCountDown, secForCountDown);
            secForCountDown--;
            yield return new WaitForSeconds(1f);

            // The end is checked after the wait. From 00:00:01 the seconds drop to zero, and one
            // second later the loop ends without ever showing 00:00:00.
            if (hourForCountDown <= 0 && minForCountDown <= 0 && secForCountDown <= 0)
            {
                // Clearing this flag lets the next empty total record a fresh start time.
                PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForCandies, 0);
                break;
            }

            if (secForCountDown < 0)
            {
                // Borrowing across units: from 01:00:00 the seconds go below zero, the minute is 0
                // so it becomes 60 and the hour drops to 0, and the result is 00:59:59.
                if (minForCountDown <= 0)
                {
                    minForCountDown = 60;
                    hourForCountDown--;
                }
                secForCountDown = 59;
                minForCountDown--;
            }
        }

        textForcandiesRefillTimer.text = "Your candies storage is full.";
        commonThingsOncandiesTimerUp();
    }

    private void commonThingsOncandiesTimerUp()
    {
        // With both flags cleared, savecandiesValuesOnApplicationQuit stops saving snapshots and
        // calculatecandies skips the recompute.
        PlayerPrefs.SetInt(GameConstants.isCandiesTimeInMiliSecondsStoreForDifference, 0);
        PlayerPrefs.SetInt(GameConstants.isTimerRunningForCandies, 0);
        setFullcandies();
    }

    private void setFullcandies()
    {
        if (candiesRefillCoroutine != null)
        {
            StopCoroutine(candiesRefillCoroutine);
        }

        PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForCandies, 0);
        PlayerPrefs.SetInt(GameConstants.differenceMinSavedForCandies, 0);
        Debug.Log("Idhr Count: " + ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString());
        // The total is set to the fixed refill amount, not added to, and that value is also
        // written to candiesDownStatus.
        ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME = candiesBuyAndAdd;

        PlayerPrefs.SetInt(GameConstants.candiesDownStatus, ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME);
        Debug.Log("Idhr Count: " + ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString());
        SoundManager._instance.itemUnlockSound(0.3f);
        // With the total now positive, provided candiesBuyAndAdd is above zero, showcandies takes
        // its display branch.
        showcandies();
    }

    #endregion CandiesRefillingRegion

    #region BuyCandiesWhileGamePlay

    public void showBuyOnGamePlay()
    {
        candiesBuyDialogue.transform.parent.gameObject.SetActive(true);
        candiesBuyDialogue.SetActive(true);
    }

    /// <summary>
    /// Closes at once without a tween. The child is hidden before its parent.
    /// </summary>
    public void closeDialogueOnGamePlay()
    {
        candiesBuyDialogue.SetActive(false);
        candiesBuyDialogue.transform.parent.gameObject.SetActive(false);
    }

    #endregion BuyCandiesWhileGamePlay
}
