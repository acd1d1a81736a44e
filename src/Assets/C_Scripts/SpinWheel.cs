/*
 * Runs a daily prize wheel. initializeSpin works out the slice angle and opens the wheel on the
 * first run, or when at least 24 h have passed since the stored timestamp. clickOnSpinbutton picks
 * a random slice and duration. The SpinTheWheel coroutine rotates the wheel along a random curve
 * and opens the claim dialog, while playSound repeats a tick until isSpinStopped is set.
 * giveReward pays out the chosen slice, closes the dialogs and clears spinning so the wheel can
 * spin again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SimpleLocalNotifications;

public class SpinWheel : MonoBehaviour
{
    [Header("Scripts")]
    public MainMenuUI mainMenuUI;
    /// <summary>
    /// Static handle to the first instance that wakes up. Later instances leave it unchanged.
    /// </summary>
    public static SpinWheel spinWheel;

    [Header("GameObjects")]
    public GameObject claimRewardDialogue;
    public GameObject spin;
    public GameObject dailySpin;

    [Header("Other UI")]
    public Image claimRewardImage;

    [Header("Other Variables")]
    public List<Sprite> reward;
    public List<AnimationCurve> animationCurves;
    /// <summary>
    /// Blocks a new spin while one is running or waiting to be claimed. giveReward clears it.
    /// </summary>
    bool spinning;

    float anglePerItem;
    int randomTime;
    int itemNumber;
    bool isSpinStopped;

    void Awake()
    {
        if (spinWheel == null)
        {
            spinWheel = this;
        }
    }
    public void initializeSpin()
    {
        spinning = false;
        // Integer division: eight rewards give 45 degrees per slice.
        anglePerItem = 360 / reward.Count;

        // On the first run this sets the flag and schedules the spin, which also stores the
        // timestamp read below.
        if (PlayerPrefs.GetInt(GameConstants.isDailySpinForFirstTime, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.isDailySpinForFirstTime, 1);
            schedualSpin();
        }

        // Milliseconds since year 1 of the local clock, so it compares directly with the value
        // stored by schedualSpin.
        long currentMiliSeconds = DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
        string stringMiliSeconds = PlayerPrefs.GetString(GameConstants.dailySpinInMiliSecondsToStore);
        long storedMiliSeconds = Convert.ToInt64(stringMiliSeconds);
        long difference = currentMiliSeconds - storedMiliSeconds;
        Debug.Log(difference + "is Difference in MiliSeconds");

        // 86,400,000 ms is 24 hours.
        if (difference >= 86400000L)
        {
            schedualSpin();
        }

    }


    /// <summary>
    /// Opens the wheel, stores the current time as the new 24-hour baseline, and schedules a local
    /// notification 24 units ahead.
    /// </summary>
    void schedualSpin()
    {//To be scheduled once in the day
        clickOnDailySpinButton();
        long currentMiliSeconds = DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
        string stringMiliSeconds = currentMiliSeconds.ToString();
        PlayerPrefs.SetString(GameConstants.dailySpinInMiliSecondsToStore, stringMiliSeconds);
        //Schedual the Local Notifications
        LocalNotifications.SchedulewithCallBack(24, Application.productName, "Daily Spin wheel is ready. Tap to find your reward", false);
    }



    public void clickOnSpinbutton()
    {
        if (!spinning)
        {
            isSpinStopped = false;
            System.Random random = new System.Random();
            // Next excludes its upper bound, so randomTime is 6–9. It is used both as the number
            // of full turns and as the spin duration in seconds.
            randomTime = random.Next(6, 10);
            Debug.Log(randomTime + " is Random Time");
            itemNumber = random.Next(0, reward.Count);
            // For example, randomTime 7 and slice 3 at 45 degrees gives 2520 + 135 = 2655 degrees.
            float angle = 360 * randomTime + (itemNumber * anglePerItem);
            StartCoroutine(SpinTheWheel(randomTime, angle));
            StartCoroutine(playSound());
            SoundManager._instance.spiningSound(0.3f);
        }
    }


    /// <summary>
    /// Plays the tick every 0.3 s until SpinTheWheel sets isSpinStopped.
    /// </summary>
    IEnumerator playSound()
    {
        while (true)
        {
            SoundManager._instance.spiningSound(0.3f);
            if (isSpinStopped)
                break;
            yield return new WaitForSeconds(0.3f);
        }
    }

    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;
        SoundManager._instance.spiningSound(0.3f);
        float timer = 0.0f;
        float startAngle = spin.transform.eulerAngles.z;
        // Turns the absolute target into a distance from the current orientation, so each spin
        // starts where the last one ended.
        maxAngle -= startAngle;
        System.Random random = new System.Random();
        int animationCurveNumber = random.Next(0, animationCurves.Count);
        while (timer < time)
        {
            // The chosen curve maps progress from 0 to 1 onto the fraction of the distance
            // covered.
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            spin.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }
        isSpinStopped = true;
        SoundManager._instance.spinStopedSound(0.3f);
        // Snaps to the exact target after the loop, because the last frame's progress can stop
        // short of 1.
        spin.transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        // The sprite list order must match the switch in giveReward, since both are indexed by
        // itemNumber.
        claimRewardImage.sprite = reward[itemNumber];
        yield return new WaitForSeconds(1.0f);
        claimRewardDialogue.SetActive(true);
        SoundManager._instance.popUpSound(0.3f);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.3f);

        });
    }


    /// <summary>
    /// The payout for each slice is fixed by itemNumber: 0 and 6 are coins, 1 and 2 are gems, 3–7
    /// are single boosts. Amounts go through ItemsEconomy's setters.
    /// </summary>
    public void giveReward()
    {
        switch (itemNumber)
        {
            case 0://coins
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 300;
                SoundManager._instance.coinsAddSound(0.1f);
                break;
            case 1://gems
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 30;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 2://gems
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 20;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 3://doublecoins
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 4://noburn
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 5://instantcook
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 6://coins
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 500;
                SoundManager._instance.sparckleSound(0.3f);
                break;
            case 7://nocustomerangrybox
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                SoundManager._instance.sparckleSound(0.3f);
                break;
        }
        SoundManager._instance.popUpSound(0.3f);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                // Hiding the claim dialog also calls clickOnCrossButton, which closes the whole
                // wheel panel.
                claimRewardDialogue.SetActive(false); clickOnCrossButton(); });
        });
        // Cleared right away rather than after the tweens, so the wheel can spin again once
        // claimed.
        spinning = false;
        mainMenuUI.showGems();
        mainMenuUI.showCoins();
    }


    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);
        Debug.Log("Hello");
        dailySpin.transform.DOScale(new Vector3(1.1f,1.1f,1.1f), 0.3f).OnComplete(() =>
        {
            dailySpin.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                dailySpin.SetActive(false);
                claimRewardDialogue.SetActive(false);
            });
        });
    }

    /// <summary>
    /// Shows the panel and pulses its first child to 0.9 and then down to 0.8 scale.
    /// </summary>
    public void clickOnDailySpinButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);
        dailySpin.SetActive(true);
        dailySpin.transform.GetChild(0).DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).OnComplete(() =>
        {
            dailySpin.transform.GetChild(0).DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        });
    }
}
