/*
 * Runs one customer's visit from arrival to exit. sendCustomerWithOrder resets the customer and
 * walks it to its CustomerStayPosition. On arrival the order box pops open, the ordered ingredient
 * icons load, and a coroutine counts patience down once per second. When no order slot is active
 * any more, gotFood hands off to collectReward, which animates coins and the target icon, reports
 * totals to CustomerManager and calls quitCustomer. quitCustomer frees the stay position, requests
 * the next customer and walks this one out before hiding it. Cupcakes and candies refill patience
 * through refreshCustomer. Every restart of the countdown first stops the coroutine held in
 * timerCoroutineOfCustomer.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using GLIB;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class Customer : MonoBehaviour
{
    [Header("Manager")] public CustomerManager customerManager;

    /// <summary>
    /// Queue slot assigned to this customer. sendNextCustomer clears it, and quitCustomer walks the
    /// customer out only while it is non-null.
    /// </summary>
    public CustomerStayPosition customerStayPosition;

    [Header("GameObjects")] public GameObject orderBox;

    /// <summary>
    /// Slot i shows the ingredients of orderID[i]. There must be at least as many slots as orders,
    /// and each slot needs one child per ingredient.
    /// </summary>
    public GameObject[] orders;

    public GameObject coinsParticles;
    public GameObject body;

    /// <summary>
    /// Index 0 is the exit point walked to when leaving; index 1 is where the hidden customer is
    /// snapped back to.
    /// </summary>
    [Header("Positions")] public Transform[] positionsOfCustomer;

    /// <summary>
    /// Path of the target icon in collectReward: it flies to 1, then to 2, and rests at 0.
    /// </summary>
    public Transform[] positionsOfMoveTargetImages;

    /// <summary>
    /// Index 0 is where the coin text floats to; index 1 is where it is reset afterwards.
    /// </summary>
    public Transform[] textPositions;

    [Header("UI Stuff")] public Image patienceBar;

    public Image targetedImage;

    public Text coinsText;

    /// <summary>
    /// Indexed by the targeted object number. Number 2 is the only one whose icon shows while the
    /// customer waits.
    /// </summary>
    public Sprite[] imagesOfTarget;

    /// <summary>
    /// When non-empty, entry 0 is the neutral face, 1 the happy face and 2 the angry face. They are
    /// swapped onto body child 1 instead of playing Animator states.
    /// </summary>
    public Sprite[] bodySprites;

    /// <summary>
    /// When false, movement calls only switch the body Animator on, and arriving switches it off.
    /// When true, every call sets the state integer.
    /// </summary>
    public bool isAnimationDependent;
    public bool isAutoServeOn;

    public Animation Highlighting;
    public Animation CandyHighlight;

    public GameObject ps;

    [Header("Other Variables")] public List<string> orderID;

    /// <summary>
    /// Remaining patience in seconds, decremented once per second by startTimerOfCustomer.
    /// </summary>
    public float timeOfCustomer;

    public bool isTimeOut, isWaiting, isSent, isAngery, isMan;

    /// <summary>
    /// totalTime is the patience budget copied into timeOfCustomer on every reset; dishesServed
    /// grows through getDishesAndSet.
    /// </summary>
    public int rewardOfItems, targetedNumber, dishesServed, totalTime;

    /// <summary>
    /// When true, the patience coroutine only shows the bar and never counts down, so the customer
    /// cannot time out.
    /// </summary>
    public bool isAutoOn;

    public Coroutine timerCoroutineOfCustomer;

    /// <summary>
    /// The value is only stored here; it becomes the starting patience at the next resetThing, that
    /// is, the next sendCustomerWithOrder.
    /// </summary>
    public void setTimeOfCustomer(int setTimer)
    {
        totalTime = setTimer;
    }

    public void sendCustomerWithOrder(List<string> orderIDs, int targetedObjectNumber)
    {
        // The reset must run first because it copies totalTime into timeOfCustomer, which the
        // order count then scales below.
        resetThing();
        gameObject.SetActive(true);
        playAnimationOfCustomer(GameConstants.moveAnimCustomer, true);

        if (bodySprites.Length > 0)
        {
            body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[0];
        }

        targetedNumber = targetedObjectNumber;
        targetedImage.enabled = false;
        targetedImage.sprite = imagesOfTarget[targetedObjectNumber];
        // Only target number 2 shows its icon while waiting.
        if (targetedObjectNumber == 2)
        {
            targetedImage.enabled = true;
        }

        // The callback fires when the walk ends, after orderID has been filled below, so
        // openOrderBox sees the full order.
        transform.DOMove(customerStayPosition.transform.position, customerStayPosition.timeToReachPosition)
            .OnComplete(() =>
            {
                doOffAnimationOfCustomer();
                playAnimationOfCustomer(GameConstants.hyAnimCustomer, false);
                openOrderBox();
            });

        int numberOfOrders = orderIDs.Count;

        // Fewer orders give less patience. With totalTime 30, one order leaves 10 s, two leave 15
        // s and three keep 30 s; any other count keeps the full time.
        if (numberOfOrders == 1)
        {
            timeOfCustomer = timeOfCustomer / 3;
        }
        else if (numberOfOrders == 2)
        {
            timeOfCustomer = timeOfCustomer / 2;
        }
        else if (numberOfOrders == 3)
        {
            timeOfCustomer = timeOfCustomer / 1;
        }

        // Copied item by item, so later Clear calls on orderID leave the caller's list untouched.
        for (int i = 0; i < numberOfOrders; i++)
        {
            orderID.Add(orderIDs[i]);
        }
    }

    /// <summary>
    /// Pops the box to full size and back to 0.9 before filling it. The timer starts only after
    /// that, and only if the object is still active, since a coroutine cannot start on an inactive
    /// object.
    /// </summary>
    public void openOrderBox()
    {
        orderBox.SetActive(true);
        orderBox.transform.DOScale(new Vector3(1f, 1f, 1), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f).OnComplete(() =>
            {
                loadOrders();
                // Any previous countdown is stopped so two countdowns never decrement
                // timeOfCustomer together.
                if (timerCoroutineOfCustomer != null)
                {
                    StopCoroutine(timerCoroutineOfCustomer);
                }

                if (gameObject.activeSelf) timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
            });
        });
    }

    /// <summary>
    /// For each order, looks up its ingredient names and enables one child per ingredient with the
    /// matching sprite at native size. The lookup relies on ProductsGame.
    /// </summary>
    private void loadOrders()
    {
        SoundManager._instance.loadOrderSound(0.3f);
        List<string> ingredientsList = new List<string>();
        for (int i = 0; i < orderID.Count; i++)
        {
            orders[i].SetActive(true);
            ingredientsList = ProductsGame.instance.getIngridientsList(orderID[i]);
            for (int j = 0; j < ingredientsList.Count; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(true);
                orders[i].transform.GetChild(j).GetComponent<IngridientName>().ingridientName = ingredientsList[j];
                orders[i].transform.GetChild(j).GetComponent<Image>().sprite =
                    ProductsGame.instance.getSprite(ingredientsList[j]);
                orders[i].transform.GetChild(j).GetComponent<Image>().SetNativeSize();
            }

            // On tutorial levels, each order ID is passed to the manager, once per matching entry
            // in the tutorial level list.
            for (int j = 0; j < GameConstants.levelNumberForTutorial.Length; j++)
            {
                if (customerManager.gameManager.levelNumber == GameConstants.levelNumberForTutorial[j])
                {
                    customerManager.sendIDForTutorial(orderID[i]);
                }
            }
        }

        // The customer is marked waiting only after the icons exist; auto-serve is then tried so
        // items already prepared can be served.
        isWaiting = true;
        checkIfIsAutoServe();
    }

    /// <summary>
    /// collectReward passes this count to the manager and hides the target icon while it is still
    /// zero.
    /// </summary>
    public void getDishesAndSet()
    {
        dishesServed++;
    }

    /// <summary>
    /// Plays the happy reaction on every delivery. The visit finishes only once no order slot is
    /// active; while any slot is still active, it returns after the reaction.
    /// </summary>
    public void gotFood()
    {
        happySound();
        if (bodySprites.Length > 0)
        {
            body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[1];
        }
        else
        {
            playAnimationOfCustomer(GameConstants.smileAnimCustomer, false);
        }

        for (int i = 0; i < orders.Length; i++)
        {
            if (orders[i].activeSelf)
            {
                return;
            }
        }

        customerManager.customerServed();
        collectReward();
    }

    /// <summary>
    /// Stops the countdown, shows "+reward" and animates the target icon along its path. Reports
    /// rewardOfItems, dishesServed and isAngery to the manager before leaving.
    /// </summary>
    private void collectReward()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }

        // The customer leaves the manager's list at once, before the roughly 0.6 s of icon
        // animation.
        customerManager.removeCustomerFromList(this);
        coinsParticles.SetActive(false);
        SoundManager._instance.coinsAddSound(0.1f);

        coinsText.text = "+" + rewardOfItems.ToString();
        // Coin particles appear only for target 0 with a positive reward.
        if (targetedNumber == 0 && rewardOfItems > 0)
        {
            coinsParticles.SetActive(true);
        }

        // && binds before ||. The icon is hidden if a target-2 customer got angry, if nothing was
        // earned, or if no dish was served; otherwise the icon and coin text show.
        if (targetedNumber == 2 && isAngery || rewardOfItems == 0 || dishesServed == 0)
        {
            targetedImage.enabled = false;
        }
        else
        {
            targetedImage.enabled = true;
            coinsText.enabled = true;
        }

        // The text fades and floats over one second, then is hidden, made opaque again and snapped
        // back to textPositions[1] for reuse.
        coinsText.DOFade(0f, 1f);
        coinsText.transform.DOMove(textPositions[0].position, 1f).OnComplete(() =>
        {
            coinsText.enabled = false;
            coinsText.DOFade(1f, 0f);
            coinsText.transform.DOMove(textPositions[1].position, 0f);
        });

        targetedImage.transform.DOMove(positionsOfMoveTargetImages[1].position, 0.2f)
            .OnComplete(() =>
            {
                targetedImage.transform.DOMove(positionsOfMoveTargetImages[2].position, 0.4f)
                    .OnComplete(() =>
                    {
                        // Totals are reported only after the icon reaches its end point; the
                        // customer then leaves.
                        customerManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
                        targetedImage.enabled = false;
                        targetedImage.transform.DOMove(positionsOfMoveTargetImages[0].position, 0.1f);
                        quitCustomer();
                    });
            });
    }

    /// <summary>
    /// Clears waiting state and every order slot and ingredient child, then shrinks and hides the
    /// box. Frees the stay position and walks out.
    /// </summary>
    public void quitCustomer()
    {
        isWaiting = false;
        for (int i = 0; i < orders.Length; i++)
        {
            orders[i].SetActive(false);
            for (int j = 0; j < orders[i].transform.childCount; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        offPatienceBar();
        Highlighting.gameObject.SetActive(false);

        orderBox.transform.DOScale(new Vector3(1f, 1f, 1), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                orderBox.SetActive(false);
                playAnimationOfCustomer(GameConstants.moveAnimCustomer, true);
                if (customerStayPosition != null)
                {
                    // Read before sendNextCustomer clears customerStayPosition, because the
                    // walk-out tween still needs this duration.
                    float timeToOutPosition = customerStayPosition.timeToOutPosition;
                    // The next customer is requested as this one starts walking out, not after it
                    // has gone.
                    sendNextCustomer();
                    transform.DOMove(positionsOfCustomer[0].position, timeToOutPosition).OnComplete(() =>
                    {
                        isSent = false;
                        doOffAnimationOfCustomer();
                        gameObject.SetActive(false);
                        coinsParticles.SetActive(false);
                        // The customer is snapped to position 1 after being hidden, so the next
                        // send starts from there.
                        transform.DOMove(positionsOfCustomer[1].position, 0f);
                    });
                }
            });
        });
    }

    public void angrySound()
    {
        if (isMan)
        {
            SoundManager._instance.maleAngrySound(1f);
        }
        else
        {
            SoundManager._instance.femaleAngrySound(1f);
        }
    }

    public void waitSound()
    {
        if (isMan)
        {
            SoundManager._instance.maleWaitingSound(1f);
        }
        else
        {
            SoundManager._instance.femaleWaitingSound(1f);
        }
    }

    public void happySound()
    {
        if (isMan)
        {
            SoundManager._instance.maleHappySound(1f);
        }
        else
        {
            SoundManager._instance.femaleHappySound(1f);
        }
    }

    /// <summary>
    /// Frees the stay position and tells the manager it is free. Clears the orders, stops the
    /// countdown, then asks for the next customer.
    /// </summary>
    private void sendNextCustomer()
    {
        if (customerStayPosition != null)
        {
            customerStayPosition.isOccupied = false;
            customerStayPosition.customerHoldingSpace = null;
            customerManager.customerStayPositionIsFree();
            customerStayPosition = null;
        }

        orderID.Clear();
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }

        customerManager.sendNextCustomer();
    }

    /// <summary>
    /// Counts patience down in whole seconds while the bar drains smoothly over the same time. At
    /// zero, it reports anger, times out and collects whatever was earned.
    /// </summary>
    private IEnumerator startTimerOfCustomer()
    {
        // halfTime is fixed at the starting value. With 30 s it is 15, so from 15 s remaining the
        // customer turns angry. The block below repeats every later second, but the anger sounds
        // play only on the first pass.
        float halfTime = timeOfCustomer / 2;
        patienceBar.transform.parent.gameObject.SetActive(true);
        if (!isAutoOn)
        {
            patienceBar.DOFillAmount(0, timeOfCustomer);
            while (true)
            {
                if (halfTime >= timeOfCustomer)
                {
                    // Highlights show only after level 1. The candy highlight starts only when the
                    // player owns candies and it is not already playing.
                    if (customerManager.gameManager.levelNumber > 1)
                    {
                        Highlighting.Play();
                        Highlighting.gameObject.SetActive(true);
                        if (ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME > 0 && !CandyHighlight.isPlaying)
                        {
                            Debug.Log("isPlayingAnim: Inside ");
                            CandyHighlight.Play();
                            CandyHighlight.gameObject.SetActive(true);
                        }
                    }

                    Debug.Log("isPlayingAnim: " + CandyHighlight.isPlaying);
                    if (!isAngery)
                    {
                        angrySound();
                        SoundManager._instance.wrongPickSound(0.3f);
                    }

                    if (bodySprites.Length > 0)
                    {
                        body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[2];
                    }
                    else
                    {
                        playAnimationOfCustomer(GameConstants.angryAnimCustomer, true);
                    }

                    isAngery = true;
                    targetedImage.enabled = false;
                }

                // Checked before waiting, so the manager is told as soon as time reaches 0. Only
                // this break or StopCoroutine ends the loop.
                if (timeOfCustomer <= 0)
                {
                    customerManager.customerIsAngry(ItemsEconomy.instance.customerAngryStatusNumber);
                    break;
                }

                yield return new WaitForSeconds(1);
                timeOfCustomer--;
            }

            angrySound();
            isTimeOut = true;
            collectReward();
        }
    }

    /// <summary>
    /// DOKill(true) completes the running fill tween before the fill is reset to full.
    /// </summary>
    public void offPatienceBar()
    {
        patienceBar.transform.parent.gameObject.SetActive(false);
        patienceBar.DOKill(true);
        patienceBar.fillAmount = 1;
    }

    /// <summary>
    /// Restores patience from totalTime and clears the reward, orders, timeout, anger and dish
    /// count before a new visit.
    /// </summary>
    private void resetThing()
    {
        timeOfCustomer = totalTime;
        rewardOfItems = 0;
        orderID.Clear();
        isTimeOut = false;
        isAngery = false;
        dishesServed = 0;
        Highlighting.Stop();
        Highlighting.gameObject.SetActive(false);
        Debug.Log("false");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Stops the countdown and clears state. The walk-out runs only when isSent is true.
    /// </summary>
    public void resetCustomer()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }

        resetThing();
        if (isSent)
        {
            quitCustomer();
        }
    }

    /// <summary>
    /// The cupcake flies into the customer, is destroyed and then refills patience.
    /// </summary>
    public void giveCupCakeToCustomer(GameObject cupCake)
    {
        SoundManager._instance.sparckleSound(0.3f);
        cupCake.transform.DOMove(transform.position, 0.3f).OnComplete(() =>
        {
            Destroy(cupCake);
            refreshCustomer();
        });
    }

    /// <summary>
    /// The countdown stops at once so it cannot fire while the candy flies. The particles shown on
    /// arrival are hidden again by refreshCustomer's completion 0.8 s later, and the candy button
    /// is re-enabled.
    /// </summary>
    public void giveCandyToCustomer(GameObject candy)
    {
        SoundManager._instance.sparckleSound(0.3f);
        StopCoroutine(timerCoroutineOfCustomer);
        isAngery = false;
        candy.transform.DOMove(transform.position, 0.3f).OnComplete(() =>
        {
            Destroy(candy);
            refreshCustomer();
            Highlighting.Stop();
            Highlighting.gameObject.SetActive(false);
            ps.SetActive(true);
            CandyHighlight.Stop();
            CandyHighlight.gameObject.SetActive(false);
            CandyHighlight.transform.parent.GetComponent<Button>().interactable = true;
        });
    }

    public void refreshCustomer()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }

        patienceBar.DOKill();
        patienceBar.DOFillAmount(1, 0.8f).OnComplete(() =>
        {
            isAngery = false;
            Highlighting.Stop();
            Highlighting.gameObject.SetActive(false);
            if (targetedNumber == 2)
            {
                targetedImage.enabled = true;
            }

            // Refilled patience comes from the game manager's targetLCustomerTime, not totalTime.
            // The restarted coroutine recomputes halfTime from it.
            timeOfCustomer = customerManager.gameManager.targetLCustomerTime;
            if (gameObject.activeSelf)
                timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
            if (bodySprites.Length > 0)
            {
                body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[1];
            }
            else
            {
                playAnimationOfCustomer(GameConstants.smileAnimCustomer, false);
            }

            SoundManager._instance.TimerRefresh();
            ps.SetActive(false);
        });
    }

    /// <summary>
    /// When the customer is not animation dependent and onAnimator is set, the Animator is only
    /// enabled and animationNumber is ignored; otherwise the state integer is set.
    /// </summary>
    private void playAnimationOfCustomer(int animationNumber, bool onAnimator)
    {
        if (!isAnimationDependent && onAnimator)
        {
            body.GetComponent<Animator>().enabled = true;
        }
        else
        {
            body.GetComponent<Animator>().SetInteger(GameConstants.customerState, animationNumber);
        }
    }

    private void doOffAnimationOfCustomer()
    {
        if (!isAnimationDependent)
        {
            body.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// Freezes both the countdown and the bar's drain; it does nothing if no coroutine was ever
    /// started.
    /// </summary>
    public void stopTimer()
    {
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
            patienceBar.DOKill();
        }
    }

    private void checkIfIsAutoServe()
    {
        if (isAutoServeOn)
        {
            customerManager.serveReadyItems();
        }
    }

    /// <summary>
    /// Only turns the flag on; it takes effect at the next loadOrders.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        isAutoServeOn = true;
    }
}
