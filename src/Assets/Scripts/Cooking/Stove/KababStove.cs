/*
 * Runs one kabab grill: it unlocks from a saved flag, selects animation frames by upgrade tier,
 * takes a dropped item, times its cooking and then its burning with a radial timer, and swaps
 * smoke and sprite frames at each stage. getItem runs a tween chain, and at its end it starts
 * startAnimationOfMeat and waitTillItemCooked. That coroutine starts waitTillItemBurnt except on
 * the tutorial level or with auto on. The coroutines share hasDoneCook and isBurnt to choose
 * frames, and disableSmoke resets the burnt state, the looping animation and the smoke.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KababStove : Stove
{
    public GameObject byDefaultSmoke;
    /// <summary>
    /// Set when the burn timer runs out and cleared by disableSmoke. It chooses burnt or floating
    /// frames in the looping animation.
    /// </summary>
    private bool isBurnt; 

    public Sprite[] rawToCookAnimation;
    public Sprite[] cookToBurnAnimation;
    public Sprite[] justCookAnimation;
    public Sprite[] floatingAnimation;

    /// <summary>
    /// Each Upgrade set supplies the four frame arrays that upgradeItems copies into the active
    /// arrays when that tier's flag is saved.
    /// </summary>
    [Header("Upgrade 1")]
    public Sprite[] upgrade1rawToCookAnimation;
    public Sprite[] upgrade1cookToBurnAnimation;
    public Sprite[] upgrade1justCookAnimation;
    public Sprite[] upgrade1floatingAnimation;

    [Header("Upgrade 2")]
    public Sprite[] upgrade2rawToCookAnimation;
    public Sprite[] upgrade2cookToBurnAnimation;
    public Sprite[] upgrade2justCookAnimation;
    public Sprite[] upgrade2floatingAnimation;

    float timerRatioForAnimation;
	Coroutine animationCoroutine, justCookAnimationCoroutine;


    void Start()
    {
    }

    /// <summary>
    /// Updates the locked roti stoves.
    /// </summary>
    public override void upgradeItems()
    {
        // The stove unlocks only when the unlock key followed by this stove's unlockedNumber holds
        // 1 in PlayerPrefs.
        if (PlayerPrefs.GetInt(GameConstants.unlockKababStoves+unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
            byDefaultSmoke.SetActive(true);
        }

        // Level 41 is the tutorial level, where items never burn.
        if (stoveManager.gameManager.levelNumber == 41)
        {
            isTutorialLevel = true;
        }
        else
        {
            isTutorialLevel = false;
        }

        // Tier 2 is checked after tier 1, so with both flags set the tier 2 frames are the ones
        // left active. Every copy loop is bounded by the raw-to-cook length, so the other three
        // source arrays need at least that many frames.
        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "1", 0) == 1)
        {
            rawToCookAnimation = null;
            cookToBurnAnimation = null;
            justCookAnimation = null;
            floatingAnimation = null;

            // Fresh arrays are made and filled element by element, so the upgrade arrays set in
            // the Inspector are never themselves assigned as the active frames.
            rawToCookAnimation = new Sprite[upgrade1rawToCookAnimation.Length];
            cookToBurnAnimation = new Sprite[upgrade1cookToBurnAnimation.Length];
            justCookAnimation = new Sprite[upgrade1justCookAnimation.Length];
            floatingAnimation = new Sprite[upgrade1floatingAnimation.Length];
            for (int i = 0; i < rawToCookAnimation.Length; i++)
            {
                rawToCookAnimation[i] = upgrade1rawToCookAnimation[i];
                cookToBurnAnimation[i] = upgrade1cookToBurnAnimation[i];
                justCookAnimation[i] = upgrade1justCookAnimation[i];
                floatingAnimation[i] = upgrade1floatingAnimation[i];
            }
        }

        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "2", 0) == 1)
        {
            rawToCookAnimation = null;
            cookToBurnAnimation = null;
            justCookAnimation = null;
            floatingAnimation = null;

            rawToCookAnimation = new Sprite[upgrade2rawToCookAnimation.Length];
            cookToBurnAnimation = new Sprite[upgrade2cookToBurnAnimation.Length];
            justCookAnimation = new Sprite[upgrade2justCookAnimation.Length];
            floatingAnimation = new Sprite[upgrade2floatingAnimation.Length];
            for (int i = 0; i < rawToCookAnimation.Length; i++)
            {
                rawToCookAnimation[i] = upgrade2rawToCookAnimation[i];
                cookToBurnAnimation[i] = upgrade2cookToBurnAnimation[i];
                justCookAnimation[i] = upgrade2justCookAnimation[i];
                floatingAnimation[i] = upgrade2floatingAnimation[i];
            }
        }
    }


    /// <summary>
    /// Sets the item on the stove and staarts the coroutine to wait till item gets cooked.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void getItem(GameObject item)
    {
		// The cook time is set first because waitTillItemCooked reads it at the end of the tween
		// chain.
		setCookingTime ();
        SoundManager._instance.grillingSound(0.3f);
        isFree = false; 
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(transform);
        // Moving the timer to the last sibling keeps it drawn above the item just parented to this
        // stove.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
		timer.transform.GetChild (0).GetComponent<Image> ().sprite = counterChildImages [0];
        // The item pops to 1.1 and returns to scaleOfItem, and then the timer pops to 2.5 and
        // settles at 2.2. The cook timer starts only after the item's two scale tweens finish.
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
			timer.transform.GetChild (0).GetComponent<Image> ().fillAmount = 0;
			itemOnStove.transform.DOScale (new Vector3 (scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete (() => 
			{
				timer.SetActive (true);
				timer.transform.DOScale (new Vector3 (2.5f, 2.5f, 2.5f), 0.2f).OnComplete (() => 
				{
					timer.transform.DOScale (new Vector3 (2.2f, 2.2f, 2.2f), 0.2f);
				});
				// A previous frame animation is stopped so that only one coroutine drives the
				// item's sprite.
				if (animationCoroutine != null)
	            {
	            	StopCoroutine(animationCoroutine);
	            }
	            animationCoroutine = StartCoroutine(startAnimationOfMeat());
				StartCoroutine(waitTillItemCooked());
			});

        });
    }

	private void setCookingTime()
	{
		// Instant cook gives a zero wait, so the item counts as cooked on the next frame.
		if (isInstantCook)
		{
			timeOfStoveForCook = 0.0f;
		}
		else
		{
			timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE;
		}
	}

	IEnumerator waitTillItemCooked()
	{
        // Smoke index 0 is the cooking smoke, and every other smoke object is hidden.
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 0)
            {
                smoke[i].SetActive(true);
            }
            else
            {
                smoke[i].SetActive(false);
            }
        }

		// The fill runs from 0 to 1 over the cook time and then hides the timer, in step with the
		// wait below.
		timer.transform.GetChild (0).GetComponent<Image> ().DOFillAmount (1.0f, timeOfStoveForCook).OnComplete (() => 
		{
			timer.SetActive (false);
		});
		yield return new WaitForSeconds(timeOfStoveForCook);
		hasDoneCook = true;
		Tutorial.instance.sendIDForTutorial("B1_2");
        SoundManager._instance.itemCookSound(0.3f);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
		// Burning is only scheduled outside the tutorial level and with auto off. An earlier burn
		// coroutine is stopped so that only one countdown runs.
		if (!isTutorialLevel && !isAutoOn)
		{
			if (burnCoroutine != null)
			{
				StopCoroutine (burnCoroutine);
			}
			burnCoroutine = StartCoroutine (waitTillItemBurnt ());
		}
    }

	public override void stopBurnCoroutine()
	{
		if (burnCoroutine != null)
		{
			StopCoroutine (burnCoroutine);
		}
	}
    /// <summary>
    /// Waits till item burnt.
    /// </summary>
    /// <returns>The till item burnt.</returns>
    IEnumerator waitTillItemBurnt()
    {

		// The same timer now shows the burn countdown, with the second counter sprites and its
		// fill reset to 0.
		timer.transform.GetChild (0).GetComponent<Image> ().fillAmount = 0;
		timer.GetComponent<Image> ().sprite = counterImages [1];
		timer.transform.GetChild (0).GetComponent<Image> ().sprite = counterChildImages [1];
		timer.SetActive (true);

		timer.transform.GetChild (0).GetComponent<Image> ().DOFillAmount (1.0f, ItemsEconomy.instance.TIMER_OF_BURNING_KABAB_STOVE).OnComplete (() =>
        {
			timer.transform.DOScale (new Vector3 (0.7f, 0.7f, 0.7f), 0.1f).OnComplete (() => 
			{
				timer.SetActive (false);
			});
       	 });
		yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_KABAB_STOVE);
        
        // The floating loop is stopped, and because hasDoneCook is true, startAnimationOfMeat
        // plays the cook-to-burn frames once.
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }
        animationCoroutine = StartCoroutine(startAnimationOfMeat());

        // Smoke index 1 is shown for the burnt state.
        for (int i = 0;i < smoke.Length; i++)
        {
            if (i==1)
            {
                smoke[i].SetActive(true);
            }
            else
            {
                smoke[i].SetActive(false);
            }
        }
        isBurnt = true;
        itemOnStove.GetComponent<CookingItem>().isCooked = false;

        itemOnStove.GetComponent<CookingItem>().isBurnt = true;

        Tutorial.instance.BurnTutorial();
        // The manager is notified with burnStatusNumber, and the burnt image goes onto the item's
        // first child rather than onto the item's own Image.
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransformation[2];

    }

	/// <summary>
	/// Each frame lasts 0.5 s divided by the frame count. For example, 10 raw frames give 0.05 s
	/// each. Before cooking ends, the raw-to-cook frames play, with each one resized to its native
	/// size, and then the just-cooked frames play once before the looping animation starts. After
	/// cooking, the cook-to-burn frames play once and nothing follows. hasDoneCook is checked again
	/// at each step.
	/// </summary>
	IEnumerator startAnimationOfMeat()
	{
		bool readyToServe = false;
		float durationOfAnimation = 0.0f;
		int counter = 0; 
		if (!hasDoneCook)
		{
			durationOfAnimation = 0.5f / rawToCookAnimation.Length;
		}
		else
		{
			durationOfAnimation = 0.5f / cookToBurnAnimation.Length;
		}
		while(true)
		{
	        if (!hasDoneCook)
	        {
				// The wrap test uses the raw frame count in both phases, so the switch to the
				// serve frames happens when the counter reaches that count.
				if (counter >= rawToCookAnimation.Length)
				{
					if (counter >= justCookAnimation.Length && readyToServe)
					{
						break;
					}
					else
					{
						readyToServe = true;
						counter = 0;
					}
				}
				if (itemOnStove != null)
				{
					if (!readyToServe)
					{
						itemOnStove.GetComponent<Image>().sprite = rawToCookAnimation[counter];
						itemOnStove.GetComponent<Image> ().SetNativeSize ();
					}
					else
					{
						itemOnStove.GetComponent<Image>().sprite = justCookAnimation[counter];
					}
				}
			}
			else
			{
				if (counter >= cookToBurnAnimation.Length)
				{
					break;
				}
				else
				{
					Debug.Log ("Hello");
					itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
				}
			}
			counter++;
			yield return new WaitForSeconds (durationOfAnimation);
		}
		counter = 0;
        if (!hasDoneCook)
        {
			if (justCookAnimationCoroutine != null)
			{
				StopCoroutine (justCookAnimationCoroutine);
			}
			justCookAnimationCoroutine = StartCoroutine (startJustCookAnimation ());
        }
	}

	/// <summary>
	/// Loops every 0.1 s without end, wrapping the counter at the just-cooked frame count. It shows
	/// burnt or floating frames depending on isBurnt, and stops itself once the item is gone.
	/// </summary>
	IEnumerator startJustCookAnimation()
	{
		int counter = 0;
		while (true)
		{
			if (counter >= justCookAnimation.Length)
			{
				counter = 0;
			}
			if (itemOnStove != null)
			{
				if (isBurnt)
				{
					Debug.Log("Burnt Flag is not checked");
					itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
				}
				else
				{
					itemOnStove.GetComponent<Image>().sprite = floatingAnimation[counter];

				}
			}
			else
			{
				if (justCookAnimationCoroutine != null)
				{
					StopCoroutine (justCookAnimationCoroutine);
				}
			}
			counter++;
			yield return new WaitForSeconds (0.1f);
		}
	}

    /// <summary>
    /// Prepares the stove for its next item: it clears the burnt flag, stops the looping animation
    /// and hides all smoke.
    /// </summary>
    public override void disableSmoke()
    {
        isBurnt = false;
        if (justCookAnimationCoroutine != null)
        {
			StopCoroutine(justCookAnimationCoroutine);
        }

        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);
        }
    }
}
