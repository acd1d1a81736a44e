/*
 * Shows the level limit as either a countdown clock or a customer count, using one counter,
 * totalToDecrease. With icon 0, setTargetIconAndText starts a once-per-second coroutine that
 * counts down and calls uiManager.timeEndOfLevel at zero. Otherwise subtractCustomer lowers the
 * count while the clock isn't running. stopTime, resumeClockTime and addSecondsTime pause, restart
 * and extend the clock. On bonus levels the text shows "--" instead of a number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerOrCustomer : MonoBehaviour
{
    [Header("Managers")]
    public UiMAnager uiManager;

    [Header("UI Stuff")]
    public Text textOfTask;
    public Image customerOrTimer;
    public Sprite[] customerOrTimerSprite;

    [Header("Variables")]
    public Coroutine timeCoroutine;
    public bool isTimeRunning;
    public int iconNumberActive;
    public int totalToDecrease;
    public int timeToAdd;


    public void setTargetIconAndText(int iconNumber, int totalTarget)
    {
        iconNumberActive = iconNumber;
        totalToDecrease = totalTarget;

        for (int i = 0; i < customerOrTimerSprite.Length; i++)
        {
            if (i == iconNumber)
            {
                customerOrTimer.sprite = customerOrTimerSprite[i];
            }
        }
        // Icon 0 is the timer mode. Any other icon counts customers and starts no clock.
        if (iconNumber == 0)//time
        {
            runClock();
        }
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            textOfTask.text = "--";
        }
        else
        {
            textOfTask.text = totalToDecrease.ToString();
        }
    }



    public void subtractCustomer()
    {
        // Customers are only counted down when the clock is not running, so in timer mode this
        // call does nothing.
        if (!isTimeRunning)
        {
            totalToDecrease--;
            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }
        }
    }


    /// <summary>
    /// Stops any earlier clock first, so two coroutines never decrement the counter at the same
    /// time.
    /// </summary>
    public void runClock()
    {
        if(timeCoroutine!=null)
            StopCoroutine(timeCoroutine);
        timeCoroutine = StartCoroutine(tikkingClock());
    }

    /// <summary>
    /// Restarts from the current remaining value only if the clock was running when paused.
    /// </summary>
    public void resumeClockTime()
    {
        if(isTimeRunning)
        {
            runClock();
        }
    }

    public void stopTime()
    {
        if(isTimeRunning)
        {
            isTimeRunning = false;
            if(timeCoroutine!=null)
                StopCoroutine(timeCoroutine);
        }
    }



    /// <summary>
    /// Waits a second before each decrement, so starting with 5 ends after about 5 s. The
    /// end-of-level call runs only when the loop breaks at 0 or below, not when the coroutine is
    /// stopped.
    /// </summary>
    IEnumerator tikkingClock()
    {
        isTimeRunning = true;
        while (true)
        {
            yield return new WaitForSeconds(1f);
            totalToDecrease--;
            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }
            if (totalToDecrease <= 0)
            {
                isTimeRunning = false;
                break;
            }
        }
        uiManager.timeEndOfLevel();
    }

    /// <summary>
    /// Pauses, extends and restarts the clock. For example, 5 s left with timeToAdd 10 resumes at
    /// 15 s.
    /// </summary>
    public void addSecondsTime()
    {
        stopTime();
        totalToDecrease += timeToAdd;
        runClock();
    }
    public void decreaseCustomer()
    {
        // Sets the remaining count to exactly 4, whatever it was before.
        totalToDecrease = 4;
    }
}
