/*
 * Runs one kitchen level: it reads the level's targets and layout from ItemsEconomy, sends
 * customers in timed waves, and decides whether the level is won or lost. Player input from
 * kitchen objects comes in through the public methods and is passed on to the matching manager.
 * Served items report rewards back through getAndSetTargetesThing. When time runs out or the
 * customers are used up, commonThingsOnGameComplete checks the chosen target. A miss either fails
 * the level or offers one paid extension through the warning dialogue. Several popups slow or stop
 * Time.timeScale while open and restore it to 1 before their closing tweens run.
 */
#region #### REFERENCES ####
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
#endregion
#region #### STRUCTURE ####
/// <summary>
/// Coordinates the level's managers and shared counters. Most fields are set in the inspector or
/// filled by playGame at Start.
/// </summary>
public class GameManager : MonoBehaviour
{
    #region ## public objects For Unitys ##
    [Header("Managers")]
    public StoveManager stoveManager;
    public CookingItemManager cookingItemManager;
    public PlateManager plateManager;
    public VegitableManager vegitableManager;
    public GlassHolderManager glassHolderManager;
    public CustomerManager customerManager;
    public DessertHolderManager dessertHolderManager;
    public GameComplete gameComplete;
    public UiMAnager uiManager;
    public SauceManager sauceManager;
    public Candies candies;
    public Juicer juicer;
    public CakeMaker cakeMaker;
    public PowerUp powerUps;
    public PieMaker pieMaker;
    public OfferPackManager offerPackManager;
    public IndianDishesHolderManager indianDishesHolderManager;
    public SweetManager sweetManager;
    public Jicer_Soda_Manager juicer_Soda_Manager;

    [Header("GameObjects")]
    public GameObject rateDialogue;
    public GameObject shopDialogue;
    public GameObject warningDialogue;
    public GameObject gamePlayUI;
    public GameObject[] gplays;
    public GameObject[] unlockItemsbyLevel;
    public GameObject[] objectsForTutorial;

    [Header("Other Variables")]
    public List<string> idsOfOrders;
    public int serveDishes;
    public int thumbsUp;
    public int currentCoins;
    public int totalCustomersOfLevel;
    /// <summary>
    /// A 1-based count of customer sends, raised before each send even when no customer goes out.
    /// It may pass totalCustomersOfLevel, and the buy button lowers it again.
    /// </summary>
    public int customerCounter;
    /// <summary>
    /// Counts customers who have left, as reported through sendNextCustomer. The level is judged
    /// once it reaches totalCustomersOfLevel.
    /// </summary>
    public int customersInOut;

    [Header("Target Things")]
    public int levelNumber;
    public int subLevelNumber;
    public int targetLTime;
    public int targetLDishes;
    public int targetLThumbsUp;
    public int targetLCoins;
    public int targetLKeys;
    public int targetLCustomerTime;
    public int sideTarget;
    /// <summary>
    /// 0 means the level is limited by time and 1 means it is limited by customers. This picks
    /// which extension the warning dialogue offers.
    /// </summary>
    public int warningNumber;
    /// <summary>
    /// 0 means the player had enough gems when the warning was shown, so buying charges gems. 1
    /// means buying opens the shop instead.
    /// </summary>
    public int shopStatus;
    public int gpNumber;
    public int[] unlockItemNumber;
    /// <summary>
    /// The target being tracked: 0 is coins, 1 is served dishes and 2 is thumbs up. playGame picks
    /// the first one whose target is above zero.
    /// </summary>
    public int currentTask;
    /// <summary>
    /// Set once the side-target failure condition is reported. After that, new customers are not
    /// sent and the level fails without an offer.
    /// </summary>
    public bool sideTargetStatus;
    public bool isTyping;
    public bool isTimeOut;
    /// <summary>
    /// Set when the level has been judged. It is cleared again only when an extension is bought,
    /// and clickOnCrossButtonOfShop reads it to reopen the offer.
    /// </summary>
    public bool isGameCompleted;
    public bool doubleCoinsOn;
    /// <summary>
    /// Guards the buy button against repeated clicks while its tweens run. It is cleared when the
    /// level is judged or the shop opens.
    /// </summary>
    public bool isWarningDialogueClicked;
    public Text warningDialogueText;
    public Text warningHeading;
    public Text textForCoins;
    public Text textForGems;
    public Text priceOfWarningDialogue;
    public Image coinsForShowOnBar;
    public Image gemsForShowOnBar;
    public Image[] bg;
    public Image imageOfAlertDialogue;
    public Sprite[] iconOfAlertDialogue;
    public Animation adButton;
    public GameObject BuyDialogueCandies;
    public Text candiesTimerValue;
    public int itemIsInBinCount;
    public int itemIsInBinIcon;
    public GameObject angryCustomerUI;
    public GameObject bonusLevelHeader;
    public GameObject trashUI;
    public Sprite iconAngryCustomer_off;
    public Sprite iconTrash_off;
    #endregion
    #region ## private variables ##
    /// <summary>
    /// The gem price shown in the warning dialogue. The buy button later subtracts this same value.
    /// </summary>
    private int randomGemNumber;
    private bool isSucceeded;
    /// <summary>
    /// Counts how many warning offers have been shown. From the third call on, showWarningDialogue
    /// fails the level directly.
    /// </summary>
    private int warningDialogueCounter;
    /// <summary>
    /// True while the warning dialogue is up. StopTimer checks it so a dialogue closed within its
    /// delay does not freeze time.
    /// </summary>
    private bool isWarningDialogueOpen;
    #endregion
    #region ## private methods ##
    /// <summary>
    /// playGame must run before the other calls, because showCoins and showGems read the totals
    /// that the level setup uses.
    /// </summary>
    void Start()
    {
        playGame();
        StartCoroutine(playAnimationOfAdButton());
        showCoins();
        showGems();
    }

    /// <summary>
    /// Tutorial levels start with a single customer after 3 seconds. Further customers come only
    /// through sendNextCustomer.
    /// </summary>
    IEnumerator startTutorial()
    {
        yield return new WaitForSeconds(3f);
        commonThingsOnCustomerSend();
    }

    /// <summary>
    /// Sends a wave of four customers, 3, 8, 15 and 24 seconds after starting, since each wait adds
    /// to the previous ones. The waits use scaled time, so they slow down while a popup lowers
    /// Time.timeScale.
    /// </summary>
    IEnumerator startSendingCustomer()
    {
        yield return new WaitForSeconds(3f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(5f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(7f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(9f);
        commonThingsOnCustomerSend();
    }

    void commonThingsOnCustomerSend()
    {
        // The counter goes up before the check, so the first send uses 1 and prepareOrder reads
        // list index 0.
        customerCounter++;
        if (customerCounter <= totalCustomersOfLevel)
        {
            uiManager.decreaseCustomerCounter();
            prepareOrder();
            customerManager.sendCustomerWithOrder(idsOfOrders, currentTask);
        }
        else if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            customerCounter = 0;
            StartCoroutine(startSendingCustomer());
        }
        // Outside bonus levels, every send schedules a judgement check 2 seconds later. The check
        // does nothing until every customer has left or time is out.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
        {
            StartCoroutine(commonThingsOnGameComplete(2));
        }
    }

    /// <summary>
    /// Waits, then judges the level only if the customers are used up or time ran out, and only if
    /// it has not been judged yet. With time 0 the check still waits one frame.
    /// </summary>
    IEnumerator commonThingsOnGameComplete(int time)
    {
        yield return new WaitForSeconds(time);
        if (totalCustomersOfLevel <= customersInOut || isTimeOut)
        {
            if (!isGameCompleted)
            {
                uiManager.stopTimer();
                commonThingsOnGameComplete();
            }
        }
    }

    /// <summary>
    /// Gives departing customers 4 seconds before the failure screen. Boosts are reset and gameplay
    /// UI is hidden first.
    /// </summary>
    IEnumerator waitForCustomerGone()
    {
        yield return new WaitForSeconds(4f);
        powerUps.resetPowerUps();
        gamePlayUI.SetActive(false);
        offerPackManager.showAvailabeOfferPack(true);
        gameComplete.levelFailed();
    }

    /// <summary>
    /// A missed main target earns an extension offer. If the side target caused the end, the level
    /// fails at once.
    /// </summary>
    void doLevelFailOrShowWarningdialogue()
    {
        if (!sideTargetStatus)
        {
            showWarningDialogue();
        }
        else
        {
            offerPackManager.showAvailabeOfferPack(true);
            gameComplete.levelFailed();
        }
    }

    /// <summary>
    /// The 5-second delay lets customers reset by timeEndOfLevel clear before judging. isTimeOut is
    /// already set, so the check passes.
    /// </summary>
    IEnumerator doGameComplete()
    {
        yield return new WaitForSeconds(5f);
        StartCoroutine(commonThingsOnGameComplete(0));
    }

    /// <summary>
    /// Runs for the whole scene, toggling the ad button animation. Unity's integer Random.Range
    /// leaves out its upper bound, so the delay is 10 to 19 seconds. For example, with 12 it stops
    /// after 12 s, plays again after 24 s, then picks a new delay.
    /// </summary>
    IEnumerator playAnimationOfAdButton()
    {
        int randTime = Random.Range(10, 20);
        yield return new WaitForSeconds(randTime);
        adButton.Stop();
        yield return new WaitForSeconds(randTime);
        adButton.Play();
        StartCoroutine(playAnimationOfAdButton());
    }

    void showWarningDialogue()
    {
        // Allows two offers per level. A third call skips the dialogue, shows the offer pack and
        // fails the level.
        if (warningDialogueCounter < 2)
        {
            warningDialogueCounter++;
            // The price is 30 to 39 gems. The gem check decides whether buying will charge gems
            // (shopStatus 0) or open the shop (shopStatus 1), with separate analytics events for
            // each case.
            randomGemNumber = Random.Range(30, 40);
            if (PlayerPrefs.GetInt(GameConstants.totalGems, 0) >= randomGemNumber)
            {
                shopStatus = 0;
                if (warningNumber == 0)
                {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningDialogueText.text = "Want 40 Seconds More?";
                    CustomAnalytics.logDesignEvent("more_time_offer_shown");
                }
                else
                {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningDialogueText.text = "Want 4 Customers More?";
                    CustomAnalytics.logDesignEvent("more_customer_offer_shown");
                }
            }
            else
            {
                shopStatus = 1;
                if (warningNumber == 0)
                {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningDialogueText.text = "Want 40 Seconds More?";
                    CustomAnalytics.logDesignEvent("more_time_offer_shown_nogems");
                }
                else
                {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningDialogueText.text = "Want 4 Customers More?";
                    CustomAnalytics.logDesignEvent("more_customer_offer_shown_nogems");
                }
            }
            warningDialogue.transform.parent.gameObject.SetActive(true);
            warningDialogue.SetActive(true);
            isWarningDialogueOpen = true;
            SoundManager._instance.popUpSound(0.3f);
            // The dialogue pops to 1.1 and settles back to 1. One second later StopTimer nearly
            // freezes the game.
            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {
                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
                StartCoroutine(StopTimer(1f));
            });
        }
        else
        {
            offerPackManager.showAvailabeOfferPack(true);
            gameComplete.levelFailed();
        }
    }

    /// <summary>
    /// Sets a very small time scale rather than zero. It is skipped if the dialogue was already
    /// closed during the wait.
    /// </summary>
    IEnumerator StopTimer(float time)
    {
        yield return new WaitForSeconds(time);
        if (isWarningDialogueOpen)
            Time.timeScale = 0.0001f;
    }

    void doOffClicksOfObjectsForTutorial()
    {
        // Runs once per tutorial level number on its first sub-level. The saved flag stops it from
        // repeating, and turning off raycast targets stops the tutorial objects from taking
        // clicks.
        for (int a = 0; a < GameConstants.levelNumberForTutorial.Length; a++)
        {
            if (levelNumber == GameConstants.levelNumberForTutorial[a] && subLevelNumber == 0 && PlayerPrefs.GetInt(GameConstants.tutorialLevel1Status + levelNumber.ToString(), 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.tutorialLevel1Status + levelNumber.ToString(), 1);
                for (int b = 0; b < objectsForTutorial.Length; b++)
                {
                    objectsForTutorial[b].GetComponent<Image>().raycastTarget = false;
                }
            }
        }
    }

    /// <summary>
    /// Every fifth completion the rate dialogue is shown in place of the completion screen, until
    /// the player answers Like or Don't Like. commonThingsOnRateDialogue then shows the completion
    /// screen.
    /// </summary>
    void levelCompleted()
    {
        isSucceeded = true;
        int dialogueCounter = PlayerPrefs.GetInt(GameConstants.dialogueCounter, 0);
        if (dialogueCounter == 5 && PlayerPrefs.GetInt("callRateDialogue", 0) == 0)
        {
            callRateDialogue();
            // With a stored count of 5 the dialogue shows, the count is reset to 0 and then raised
            // to 1. So after Not Now it appears again five completions later. Once the dialogue is
            // answered, a count of 5 falls to the else branch and the count only keeps growing.
            dialogueCounter = 0;
        }
        else
        {
            offerPackManager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        }
        dialogueCounter++;
        PlayerPrefs.SetInt(GameConstants.dialogueCounter, dialogueCounter);
    }
    #endregion
    #region ## public methods ##
    /// <summary>
    /// Copies the current level's settings from ItemsEconomy and sets up the scene layout, targets,
    /// customer flow and any bonus-level cost. Start calls it once.
    /// </summary>
    public void playGame()
    {
        isGameCompleted = false;
        levelNumber = ItemsEconomy.instance.levelNumber;
        subLevelNumber = ItemsEconomy.instance.subLevelNumber;
        targetLTime = ItemsEconomy.instance.targetTime;
        targetLDishes = ItemsEconomy.instance.targetDishes;
        targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
        targetLCoins = ItemsEconomy.instance.targetCoins;
        targetLKeys = ItemsEconomy.instance.targetKeys;
        gpNumber = ItemsEconomy.instance.gpNumber;
        targetLCustomerTime = ItemsEconomy.instance.targetCustomerTime;
        totalCustomersOfLevel = ItemsEconomy.instance.totalCustomerOfLevel;
        sideTarget = ItemsEconomy.instance.sideTarget;
        SoundManager._instance.musicAudioSource.volume = 0.3f;
        unlockItemNumber = new int[ItemsEconomy.instance.unlockItemNumbers.Length];
        Debug.Log("LevelNo: " + levelNumber);
        // Turns on only the background whose index equals gpNumber. If gpNumber is out of range,
        // none is enabled.
        for (int a = 0; a < bg.Length; a++)
        {
            if (a == gpNumber)
                bg[gpNumber].enabled = true;
        }
        doOffClicksOfObjectsForTutorial();
        // Exactly one gameplay layout, the one at gpNumber, stays active.
        for (int b = 0; b < gplays.Length; b++)
        {
            if (gpNumber == b)
                gplays[b].SetActive(true);
            else
                gplays[b].SetActive(false);
        }
        // Each configured number is an index into unlockItemsbyLevel. The item is saved as
        // unlocked under its object name and shown.
        for (int d = 0; d < unlockItemNumber.Length; d++)
        {
            unlockItemNumber[d] = ItemsEconomy.instance.unlockItemNumbers[d];
            PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + unlockItemsbyLevel[unlockItemNumber[d]].name, 1);
            unlockItemsbyLevel[unlockItemNumber[d]].SetActive(true);
        }
        customerManager.setTotalTimeOfCustomer(targetLCustomerTime);
        // Coins take priority over dishes, and dishes over thumbs up. If all three targets are
        // zero, currentTask keeps its inspector value.
        if (targetLCoins > 0)
        {
            currentTask = 0;
            uiManager.setTotalTarget(currentTask, targetLCoins, sideTarget);
        }
        else if (targetLDishes > 0)
        {
            currentTask = 1;
            uiManager.setTotalTarget(currentTask, targetLDishes, sideTarget);
        }
        else if (targetLThumbsUp > 0)
        {
            currentTask = 2;
            uiManager.setTotalTarget(currentTask, targetLThumbsUp, sideTarget);
        }
        // A level with a time target is limited by time; otherwise it is limited by its customer
        // count. The UI shows the matching icon and number.
        if (targetLTime > 0)
        {
            warningNumber = 0;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, targetLTime);
        }
        else
        {
            warningNumber = 1;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, totalCustomersOfLevel);
        }
        // These first sub-levels get a single opening customer for the tutorial, while every other
        // level gets the four-customer wave.
        if ((levelNumber == 1 || levelNumber == 21 || levelNumber == 41 || levelNumber == 81) && subLevelNumber == 0)
            StartCoroutine(startTutorial());
        else
            StartCoroutine(startSendingCustomer());
        powerUps.activeAnyPowerUpAvailable();
        UpgradeItemsAllItems();
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            Debug.Log("Here");
            bonusLevelHeader.SetActive(true);
            // The first bonus play costs one energy and sets a flag. Every later bonus play costs
            // 5 gems instead.
            if (PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0) == 1)
            {
                ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(5);
            }
            else
            {
                PlayerPrefs.SetInt(GameConstants.gemsForBunusLevelPlay, 1);
                ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
            }
        }
        CustomAnalytics.logLevelStarted(levelNumber + string.Empty, subLevelNumber.ToString());
    }

    /// <summary>
    /// Upgrades the machines of the active layout given by gpNumber, then the stations used by
    /// every layout. An unknown gpNumber upgrades only the shared stations.
    /// </summary>
    public void UpgradeItemsAllItems()
    {
        switch (gpNumber)
        {
            case 0:
                juicer.upgradeItem();
                cakeMaker.upgradeItem();
                break;
            case 1:
                pieMaker.upgradeItem();
                juicer_Soda_Manager.upgradeItem();
                break;
            case 2:
                indianDishesHolderManager.upgradeItems();
                break;
            case 3:
                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradeItems();
                break;
        }
        stoveManager.upgradeStoves();
        cookingItemManager.upgradeMeat();
        plateManager.upgradePlates();
        vegitableManager.upgradeVegitable();
        glassHolderManager.upgradeGlassHolders();
        vegitableManager.upgradeVegitable();
        sauceManager.upgradeSauce();
        dessertHolderManager.upgradeCakeHolder();
        candies.DoActiveItems();
    }

    public void bunusLevelOver()
    {
        gameComplete.levelOver();
    }

    public void clickeOnSweet(GameObject sweet)
    {
        plateManager.adAdOn3(sweet);
    }

    public void fillSodaGlass()
    {
        juicer_Soda_Manager.startPouringOfJuicer();
    }

    public void changePlateImage()
    {
        plateManager.changePlateImage();
    }

    public void jugFillGlass(GameObject glass)
    {
        juicer.jugFillGlass(glass);
    }

    public void glassFilled()
    {
        glassHolderManager.glassFilled();
    }

    public void placeJugOnOriginalPlace()
    {
        juicer.placeJugOnOriginalPlace();
    }

    public void sendCakeOnPositions(GameObject cake)
    {
        dessertHolderManager.placeCakesOnTable(cake);
    }

    public void sendPieOnPositions(GameObject pie)
    {
        dessertHolderManager.sendPieOnPositions(pie);
    }

    public void resetBoosts()
    {
        powerUps.resetPowerUps();
    }

    public void adComboCoins(int coins)
    {
        uiManager.adComboCoins(coins);
    }

    public int getComboCoins()
    {
        return uiManager.getComboCoins();
    }

    public void upgradeJuicer()
    {
        juicer.upgradeItem();
    }

    public int isAnyCustomerWaiting()
    {
        return customerManager.isAnyCustomerWaiting();
    }

    public int isAnyCustomerAngry()
    {
        return customerManager.isAnyCustomerAngry();
    }

    public void giveCupCakeToCustomer(GameObject cupCake, int waitingCustomerNumber)
    {
        customerManager.giveCupCakeToCustomer(cupCake, waitingCustomerNumber);
    }

    public void giveCandiesToCustomer(GameObject candies, int angryCustomerNumber)
    {
        customerManager.giveCandyToCustomer(candies, angryCustomerNumber);
    }

    /// <summary>
    /// Takes the reward for a served order, doubled while the double-coins boost is on (for example
    /// 15 becomes 30). It adds the reward to the level's coins and the saved total, and advances
    /// the bar for the tracked target. Thumbs up rise by one only for customers who were not angry.
    /// </summary>
    public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery)
    {
        if (doubleCoinsOn)
            rewardOfItems = 2 * rewardOfItems;
        currentCoins += rewardOfItems;
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = rewardOfItems;
        showCoins();
        showGems();
        if (currentTask == 0)
        {
            uiManager.updateTargetedBar(currentCoins);
        }
        else if (currentTask == 1)
        {
            serveDishes += dishesServed;
            uiManager.updateTargetedBar(serveDishes);
        }
        else if (currentTask == 2)
        {
            if (!isAngery)
                thumbsUp++;
            uiManager.updateTargetedBar(thumbsUp);
        }
    }

    public void prepareOrder()
    {
        // customerCounter is 1-based, so customer 3 takes entry 2. Past the end of the list,
        // idsOfOrders keeps the last order.
        if (customerCounter <= ItemsEconomy.instance.levelDataList.Count)
        {
            idsOfOrders = ItemsEconomy.instance.levelDataList[customerCounter - 1];
        }
    }

    public void clickedOnItemForServing(GameObject plateClicked)
    {
        customerManager.clickedOnItem(plateClicked);
    }

    /// <summary>
    /// Picks the plate placement by the bun's component. A bun with neither component is ignored.
    /// </summary>
    public void clickOnBun(GameObject buns)
    {
        if (buns.GetComponent<PattyBun>() != null)
            plateManager.placePattyBun(buns);
        else if (buns.GetComponent<SausagesBun>() != null)
            plateManager.placeSausageBun(buns);
    }

    public void clickeOnSauce(GameObject sauce)
    {
        plateManager.adAdOn3(sauce);
    }

    public void sendGlassOnPositions(GameObject glass)
    {
    }

    public void sendSodaGlassOnPositions(GameObject glass)
    {
        glassHolderManager.placeSodaGlassOnTable(glass);
    }

    public void assignMeatToStove(GameObject item)
    {
        stoveManager.placeItemOnStove(item);
    }

    public void clickeOnVegitable(GameObject vegi)
    {
        plateManager.adAdOn(vegi);
    }

    public void placeMeatInPlate(GameObject item)
    {
        plateManager.placeCookingItemInPlate(item);
    }

    public void changeScene(int number)
    {
        uiManager.loadScene(number);
    }

    /// <summary>
    /// Each departing customer counts toward the end of the level and triggers the next send. Both
    /// stop once time is out or the side target has failed the level.
    /// </summary>
    public void sendNextCustomer()
    {
        if (!isTimeOut && !sideTargetStatus)
        {
            customersInOut++;
            commonThingsOnCustomerSend();
        }
    }

    public void sendIDForTutorial(string id)
    {
        Tutorial.instance.sendIDForTutorial(id);
    }

    /// <summary>
    /// The side-target failure fires at most once, and only while the level is still undecided. A
    /// matching number clears the customers and fails the level after the 4-second wait.
    /// </summary>
    public void setSideTargetStatus(int sideTargetNumber)
    {
        if (!isGameCompleted && !isSucceeded && !sideTargetStatus)
        {
            if (sideTargetNumber == sideTarget)
            {
                sideTargetStatus = true;
                customerManager.resetCustomer();
                StartCoroutine(waitForCustomerGone());
            }
            else
            {
                sideTargetStatus = false;
            }
        }
    }

    /// <summary>
    /// Time is stopped fully only after the pop-in tween finishes. A button handler must call
    /// commonThingsOnRateDialogue to resume.
    /// </summary>
    public void callRateDialogue()
    {
        rateDialogue.transform.parent.gameObject.SetActive(true);
        rateDialogue.SetActive(true);
        rateDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            rateDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                Time.timeScale = 0f;
            });
        });
    }

    public void clickOnLikeButton()
    {
        // Saving this flag keeps levelCompleted from showing the rate dialogue again. Not Now does
        // not save it.
        PlayerPrefs.SetInt("callRateDialogue", 1);
        ConsoliGSSUtills.openRateApp();
        commonThingsOnRateDialogue("Like Button Pressed from Rate Dialogue");
    }

    public void clickOnDontLikeButton()
    {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        ConsoliGSSUtills.sendFeedbackEmail();
        commonThingsOnRateDialogue("Don't Like Button Pressed from Rate Dialogue");
    }

    public void clickOnNotNow()
    {
        commonThingsOnRateDialogue("Not Now Button Pressed from Rate Dialogue");
    }

    public void commonThingsOnRateDialogue(string text)
    {
        // Time must return to 1 before the shrink tween starts. With a time scale of 0, a DOTween
        // tween using scaled time would not advance, so the completion screen would never appear.
        Time.timeScale = 1f;
        CustomAnalytics.logDesignEvent(text + "_gameplay");
        SoundManager._instance.buttonSound(0.3f);
        rateDialogue.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.3f).OnComplete(() =>
        {
            rateDialogue.SetActive(false);
            offerPackManager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        });
    }

    public void levelOver()
    {
    }

    /// <summary>
    /// Judges the level once, comparing the tracked progress against its target. isGameCompleted is
    /// set even when the warning offer is shown, and a bought extension clears it again.
    /// </summary>
    public void commonThingsOnGameComplete()
    {
        showGems();
        showCoins();
        gamePlayUI.SetActive(false);
        uiManager.stopTimer();
        Tutorial.instance.offTutorial();
        // Clears the buy-button guard so a new warning offer can be bought.
        isWarningDialogueClicked = false;
        if (!isGameCompleted)
        {
            switch (currentTask)
            {
                case 0:
                    if (targetLCoins <= currentCoins)
                        levelCompleted();
                    else
                        doLevelFailOrShowWarningdialogue();
                    break;
                case 1:
                    if (targetLDishes <= serveDishes)
                        levelCompleted();
                    else
                        doLevelFailOrShowWarningdialogue();
                    break;
                case 2:
                    if (targetLThumbsUp <= thumbsUp)
                        levelCompleted();
                    else
                        doLevelFailOrShowWarningdialogue();
                    break;
            }
            // Boosts and customers are reset after judging, whatever the outcome.
            powerUps.resetPowerUps();
            isGameCompleted = true;
            customerManager.resetCustomer();
        }
    }

    /// <summary>
    /// Called when the level timer runs out. It removes the customers and judges the level after
    /// doGameComplete's delay.
    /// </summary>
    public void timeEndOfLevel()
    {
        isTimeOut = true;
        customerManager.resetCustomer();
        StartCoroutine(doGameComplete());
    }

    /// <summary>
    /// 0 makes customers happy, 1 saves burnt food, 2 turns on instant cooking and 3 doubles coins.
    /// The pie maker and Indian dish holder are checked for null, so layouts without them still
    /// work.
    /// </summary>
    public void activePowerUp(int number)
    {
        switch (number)
        {
            case 0:
                customerManager.activeHappyCustomerPowerUp();
                break;
            case 1:
                stoveManager.saveBurntPowerUp();
                break;
            case 2:
                stoveManager.activeInstantCooking();
                plateManager.activeInstantCooking();
                if (pieMaker != null)
                    pieMaker.activeInstantCooking();
                if (indianDishesHolderManager != null)
                    indianDishesHolderManager.activeInstantCooking();
                sauceManager.instantCookPowerUp();
                vegitableManager.activeInstantCooking();
                break;
            case 3:
                doubleCoinsOn = true;
                break;
        }
    }

    public void clickOnAdsButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        CustomAnalytics.logDesignEvent("ad_button_gameplay_clicked");
        ConsoliGSSUtills.showAd(5);
    }

    public void clickOnNoButtonOfWarningDialogue()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);
        // Time is restored before the closing tweens so they can run. Declining the offer fails
        // the level.
        Time.timeScale = 1f;
        isWarningDialogueOpen = false;
        warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {
                warningDialogue.transform.parent.gameObject.SetActive(false);
                warningDialogue.SetActive(false);
                offerPackManager.showAvailabeOfferPack(true);
                gameComplete.levelFailed();
            });
        });
    }

    public void clickOnBuyButtonOfWarningDialogue()
    {
        // The guard keeps a second click during the tweens from charging gems twice.
        if (!isWarningDialogueClicked)
        {
            isWarningDialogueClicked = true;
            SoundManager._instance.buttonSound(0.3f);
            SoundManager._instance.popUpSound(0.3f);
            Time.timeScale = 1f;
            isWarningDialogueOpen = false;
            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {
                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
                {
                    warningDialogue.transform.parent.gameObject.SetActive(false);
                    warningDialogue.SetActive(false);
                    if (shopStatus == 0)
                    {
                        gamePlayUI.SetActive(true);
                        ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(randomGemNumber);
                        showGems();
                        // A time extension clears the timeout, adds time and resets both counters
                        // to zero. This is followed by a fresh wave of four, so the level runs
                        // like a restart with the same order list.
                        if (warningNumber == 0)
                        {
                            isTimeOut = false;
                            uiManager.addSecondsTime();
                            customersInOut = 0;
                            customerCounter = 0;
                            StartCoroutine(startSendingCustomer());
                            CustomAnalytics.logDesignEvent("get_more_time_offer_purchased");
                        }
                        else
                        {
                            // The customer extension winds the counters back so that a new wave
                            // fits under the total again. For example, with a total of 10, a
                            // counter of 14 and customersInOut of 10 become 6 and 6. The wave then
                            // raises the counter through 7 to 10, sending four customers, and the
                            // level ends when customersInOut reaches 10 again.
                            customerCounter -= 8;
                            customersInOut -= 4;
                            uiManager.decreaseCustomer();
                            StartCoroutine(startSendingCustomer());
                            CustomAnalytics.logDesignEvent("get_more_customers_offer_purchased");
                        }
                        CustomAnalytics.spent_virtual_currency("gems", randomGemNumber);
                        // Reopens judging so the extended level can be checked again later.
                        isGameCompleted = false;
                    }
                    else
                    {
                        // Without enough gems, buying opens the shop. Closing the shop shows the
                        // offer again while a count remains.
                        openShopDialogue();
                        CustomAnalytics.logDesignEvent("open_shop_levelfail_warning");
                    }
                });
            });
        }
    }

    public void openShopDialogue()
    {
        // Clears the buy guard so the warning offer can be bought after returning from the shop.
        isWarningDialogueClicked = false;
        SoundManager._instance.popUpSound(0.3f);
        shopDialogue.transform.parent.gameObject.SetActive(true);
        shopDialogue.SetActive(true);
        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    public void clickOnCrossButtonOfShop()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popUpSound(0.3f);
        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(() =>
            {
                shopDialogue.SetActive(false);
                shopDialogue.transform.parent.gameObject.SetActive(false);
                // Returns to the warning offer after shopping. showWarningDialogue fails the level
                // instead once both offers are used.
                if (isGameCompleted) showWarningDialogue();
            });
        });
    }

    /// <summary>
    /// Plays the bar animation and shows the saved coin total, not the coins earned in this level.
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

    public void closeOfferPack()
    {
        offerPackManager.closeOfferPack();
    }

    /// <summary>
    /// Switches every holder and the customers into auto-serve mode, then serves at once whatever
    /// is already ready.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        plateManager.autoServePowerUpisActive();
        glassHolderManager.autoServePowerUpisActive();
        if (indianDishesHolderManager != null)
            indianDishesHolderManager.autoServePowerUpisActive();
        dessertHolderManager.autoServePowerUpisActive();
        customerManager.autoServePowerUpisActive();
        serveReadyItems();
    }

    public void serveReadyItems()
    {
        plateManager.serveReadyItems();
        glassHolderManager.serveReadyItems();
        if (indianDishesHolderManager != null)
            indianDishesHolderManager.serveReadyItems();
        dessertHolderManager.serveReadyItems();
    }

    /// <summary>
    /// Pops the dialogue in over 0.2 s and then nearly freezes time. CandiesDialogueClose must be
    /// called to resume.
    /// </summary>
    public void CandiesDialogueShow()
    {
        BuyDialogueCandies.transform.parent.gameObject.SetActive(true);
        BuyDialogueCandies.SetActive(true);
        BuyDialogueCandies.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.1f).OnComplete(() =>
        {
            BuyDialogueCandies.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() =>
            {
                Time.timeScale = 0.0001f;
            });
        });
    }

    public void CandiesDialogueClose()
    {
        // Time is restored first so the closing tweens can advance.
        Time.timeScale = 1f;
        BuyDialogueCandies.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            BuyDialogueCandies.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                BuyDialogueCandies.SetActive(false);
                BuyDialogueCandies.transform.parent.gameObject.SetActive(false);
            });
        });
    }

    /// <summary>
    /// Requests a rewarded video and stores a tag in GameConstants.checkForWatchVideo. The tag is
    /// set after the request call.
    /// </summary>
    public void WatchVideoAd()
    {
        ConsoliGSSUtills.showRewardedVideo();
        GameConstants.checkForWatchVideo = "CandiesRewardVidio";
    }

    public void GiveRewardForCandies()
    {
        candies.Add2Candies();
    }
    #endregion
}
#endregion
