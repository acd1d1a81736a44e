/*
 * Fries one poori at a time. getItem seats the item and plays a short scale bounce, then starts a
 * sprite animation and a cook timer. When the cook time passes, hasDoneCook and the item's
 * isCooked are set. Unless auto mode is on, a burn timer then starts; when it runs out, the item
 * is marked burnt, the second smoke object replaces the first, and the burn frames play.
 * disableSmoke clears the burnt state and stops the looping animation, and both timers reuse the
 * same timer object with different sprite sets.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PooriStove : Stove
{
    public GameObject byDefaultSmoke;
    bool isBurnt;
    public Sprite[] rawToCookAnimation;
    public Sprite[] cookToBurnAnimation;
    public Sprite[] justCookAnimation;
    public Sprite[] floatingAnimation;

    Coroutine animationCoroutine;
    Coroutine justCookAnimationCoroutine;
    void Start()
    {

    }

    public override void upgradeItems()
    {
        // unlockedNumber selects this stove's own unlock flag. An unlocked stove becomes free,
        // hides its lock and shows its idle smoke.
        if (PlayerPrefs.GetInt(GameConstants.unlockPooriStove + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
            byDefaultSmoke.SetActive(true);
        }
        // Only level 41 is treated as the tutorial level for this stove.
        if (stoveManager.gameManager.levelNumber == 41)
        {
            isTutorialLevel = true;
        }
        else
        {
            isTutorialLevel = false;
        }
    }
    public override void getItem(GameObject item)
    {
        setCookingTime();
        SoundManager._instance.fryingSound(0.2f);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        // The item's first child is moved with it, as on the plate, because it carries the visible
        // sprite.
        itemOnStove.transform.GetChild(0).position = positionOfItem.position;
        itemOnStove.transform.SetParent(this.gameObject.transform);
        // The timer is made the last sibling so it draws above the item just parented here.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
         {
             timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
             itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
              {
                  timer.SetActive(true);
                  timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
                     {
                         timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                     });
                  // Any earlier animation is stopped so two coroutines never write frames to the
                  // same item.
                  if (animationCoroutine != null)
                  {
                      StopCoroutine(animationCoroutine);
                  }
                  animationCoroutine = StartCoroutine(startAnimationOfPoori());
                  // This runs after the two 0.1 s bounce steps, so the cook clock starts about 0.2
                  // s after getItem.
                  StartCoroutine(waitTillItemCooked());
              });
         });
    }
    void setCookingTime()
    {
        // Instant cook sets the time to 0. The fill tween then completes at once and the wait ends
        // on the next frame.
        if (!isInstantCook)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE;
        }
        else
        {
            timeOfStoveForCook = 0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        // Only the first smoke object shows while cooking. The burn step uses index 1, so smoke
        // needs at least two entries.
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
        // The fill bar runs from 0 to 1 over the same duration as the wait below, so it reaches
        // full at the moment the item is cooked.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);
        });
        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("B1_1");
        SoundManager._instance.itemCookSound(0.3f);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        // In auto mode the burn timer never starts, so a cooked poori cannot burn.
        if (!isAutoOn)
        {
            if (burnCoroutine != null)
            {
                StopCoroutine(burnCoroutine);
            }
            burnCoroutine = StartCoroutine(waitTillItemBurnt());
        }
    }

    public override void stopBurnCoroutine()
    {
        if (burnCoroutine != null)
        {
            StopCoroutine(burnCoroutine);
        }
    }

    IEnumerator waitTillItemBurnt()
    {
        // The timer is reused for the burn countdown, with the second sprite pair and its fill
        // reset to zero.
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_POORI_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
             {
                 timer.SetActive(false);
             });
        });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_POORI_STOVE);
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }
        // hasDoneCook is already true here, so this run plays cookToBurnAnimation once over 2 s
        // and ends without starting the looping animation.
        animationCoroutine = StartCoroutine(startAnimationOfPoori());
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 1)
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
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        itemOnStove.GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransformation[2];
    }

    IEnumerator startAnimationOfPoori()
    {
        bool readyTofloat = false;
        float durationOfAnimation=0;
        int counter = 0;
        if (!hasDoneCook)
        {
            // Each phase is spread over 2 s. For example, 8 raw frames give 0.25 s per frame. The
            // justCook frames that follow reuse this same step length.
            durationOfAnimation = 2f / rawToCookAnimation.Length;
        }
        else
        {
            durationOfAnimation = 2f / cookToBurnAnimation.Length;
        }
        while (true)
        {
            if (!hasDoneCook)
            {
                // The raw frames play first, then counter resets and the justCook frames play,
                // then the loop breaks. With 4 raw and 3 justCook frames, that is raw0 to raw3,
                // then just0 to just2, then the break at counter 3.
                if (counter >= (readyTofloat ? justCookAnimation.Length : rawToCookAnimation.Length))
                {
                    if (counter >= justCookAnimation.Length && readyTofloat)
                    {
                        break;
                    }
                    readyTofloat = true;
                    counter = 0;
                }
                if (itemOnStove != null)
                {
                    if (!readyTofloat)
                    {
                        itemOnStove.GetComponent<Image>().sprite = rawToCookAnimation[counter];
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
                itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
            }
            counter++;
            yield return new WaitForSeconds(durationOfAnimation);
        }
        counter = 0;
        // Only a cooking-phase run hands over to the endless loop below; a burn-phase run stops on
        // its last frame.
        if (!hasDoneCook)
        {
            if (justCookAnimationCoroutine != null)
            {
                StopCoroutine(justCookAnimationCoroutine);
            }
            justCookAnimationCoroutine = StartCoroutine(startJustCookAnimation());
        }
    }
    /// <summary>
    /// Loops every 0.1 s, showing floating frames until isBurnt is set and burn frames after that.
    /// The counter is reset against whichever array is current, so switching between arrays of
    /// different lengths stays in range.
    /// </summary>
    IEnumerator startJustCookAnimation()
    {
        int counter = 0;
        while (true)
        {
            if (counter >= (isBurnt ? cookToBurnAnimation.Length : floatingAnimation.Length))
            {
                counter = 0;
            }
            if (itemOnStove != null)
            {
                if (isBurnt)
                {
                    itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
                }
                else
                {
                    itemOnStove.GetComponent<Image>().sprite = floatingAnimation[counter];
                }
            }
            else
            {
                // Once the item has left the stove, the loop stops itself instead of writing to a
                // missing object.
                if (justCookAnimationCoroutine != null)
                {
                    StopCoroutine(justCookAnimationCoroutine);
                }
            }
            counter++;
            yield return new WaitForSeconds(0.1f);
        }
    }
    public override void disableSmoke()
    {
        // Clearing isBurnt here and hiding every smoke object returns the stove's visuals to their
        // unburnt state.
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
