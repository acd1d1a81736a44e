/*
 * Shows the shared candy total from ItemsEconomy.instance, shows or hides this item by its saved
 * unlock flag, and on tap spends one candy on an angry customer by cloning this item's object and
 * passing the clone to GameManager. GetHoursRemaining reads the PlayerPrefs countdown keys that
 * CandiesHandler.savecandiesValuesOnApplicationQuit writes and turns the seconds left into h:m:s
 * text. When no countdown is running and the total is zero or less, it starts one by saving the
 * current time under the keys CandiesHandler reads.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SimpleLocalNotifications;

public class Candies : TappingItems
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Transforms")]
    public Transform parent;

    [Header("Other Variables")]
    public int angryCustomerNumber;

    public int hourForCountDown;
    public int minForCountDown;
    public int secForCountDown;

    public int minDiffForAddingcandiestime;
    public long currentMiliSeconds;
    public long storedMiliSeconds;
    public long diffMiliSecondsForAddingcandies;

    [Header("UI Elements")]
    public Text textForCandies;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void DoActiveItems()
    {
        textForCandies.text = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString();
        // The unlock key is built from this object's name, so each item keeps its own flag. The
        // byDefaultUnlock field, which is not declared in this class, shows the item even without
        // a saved flag.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public string GetHoursRemaining()
    {
        if (PlayerPrefs.GetInt(GameConstants.isTimerRunningForCandies, 0) == 1)
        {
            // The fallback is the current time, so a missing key gives zero elapsed time and the
            // full stored duration.
            String storedStringMiliSeconds = PlayerPrefs.GetString(GameConstants.candiesTimeInMiliSecondsToStore, (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond).ToString());
            storedMiliSeconds = Convert.ToInt64(storedStringMiliSeconds);

            currentMiliSeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;

            // These are the seconds that were left when the snapshot was saved, counted from the
            // stored timestamp read above.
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

            // The stored timestamp is subtracted from now, giving the milliseconds since the
            // snapshot was taken.
            currentMiliSeconds = currentMiliSeconds - storedMiliSeconds;
            int elapsedSeconds = (int)(currentMiliSeconds / 1000);

            // For example, 5000 seconds stored with 400 elapsed gives 4600, which is 76 minutes
            // and 40 seconds, then 1 hour and 16 minutes, shown as 01:16:40.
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
                // When the time has run out, or the value is negative, the display is clamped to
                // 00:00:00.
                hourForCountDown = 0;
                minForCountDown = 0;
                secForCountDown = 0;
            }
        }
        else
        {
            if (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME <= 0)
            {
                // The isCurrentTimeSavedForCandies flag makes this start happen only once, until
                // CandiesHandler clears it when a countdown ends or the total is refilled.
                if (PlayerPrefs.GetInt(GameConstants.isCurrentTimeSavedForCandies, 0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForCandies, 1);

                    // Only the hour is set here. The minute and second fields keep whatever values
                    // they already held.
                    hourForCountDown = 2;
                    currentMiliSeconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;

                    string currenttimeInMilliseconds = currentMiliSeconds.ToString();

                    //To get the diff minutes
                    PlayerPrefs.SetInt(GameConstants.isCandiesTimeInMiliSecondsStoreForDifference, 1);
                    PlayerPrefs.SetString(GameConstants.candiesTimeInMiliSecondsForDifference, currenttimeInMilliseconds);

                    PlayerPrefs.SetInt(GameConstants.isTimerRunningForCandies, 1);
                }
            }
        }

        return "Free Candies in : " + string.Format("{0:D2}:{1:D2}:{2:D2}", hourForCountDown, minForCountDown, secForCountDown);
    }

    public void OnClick()
    {
        // Clearing this flag lets CandiesHandler.showcandies schedule its notification again the
        // next time the total reaches zero.
        PlayerPrefs.SetInt("FreeCandiesTimer", 0);
        angryCustomerNumber = gameManager.isAnyCustomerAngry();
        // isAnyCustomerAngry returns -1 when no customer qualifies. A candy is spent only when
        // there is a target and at least one candy in stock.
        if (angryCustomerNumber != -1 && (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME > 0))
        {
            ItemsEconomy.instance.SUBTRACT_TOTAL_CANDIES_OF_GAME(1);
            textForCandies.text = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString();
            var clone = Instantiate(this.gameObject, this.transform.position, Quaternion.identity);
            clone.transform.SetParent(parent);
            clone.GetComponent<Image>().SetNativeSize();
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            // The Candies component is removed from the copy, so the clone carries the visuals but
            // not this tapping behaviour.
            Destroy(clone.GetComponent<Candies>());
            gameManager.giveCandiesToCustomer(clone, angryCustomerNumber);
        }
        else if (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME == 0)
        {
            gameManager.CandiesDialogueShow();
        }
    }

    public void Add2Candies()
    {
        // This adds two to the current total rather than setting it, then refreshes the label and
        // closes the dialogue.
        ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME + 2;
        textForCandies.text = ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME.ToString();

        gameManager.CandiesDialogueClose();
    }
}
