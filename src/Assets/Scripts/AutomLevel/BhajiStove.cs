/*
 * Runs a bhaji stove: it takes an item, counts down the cook time, then, unless auto mode is on,
 * counts down a burn time that marks the item burnt. getItem sets the cook time, parents the item,
 * tweens it in and starts waitTillItemCooked. That coroutine flags the item cooked and starts
 * waitTillItemBurnt, whose handle burnCoroutine lets stopBurnCoroutine cancel it. One timer object
 * serves both countdowns, switching between sprite set 0 for cooking and set 1 for burning, while
 * smoke[0] or smoke[1] marks the current phase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class BhajiStove : Stove
{

    // Use this for initialization
    void Start()
    {

    }

    public override void upgradeItems()
    {
        // Unlock state comes from a PlayerPrefs key built from unlockedNumber; once unlocked, the
        // stove is free and its lock is hidden.
        if (PlayerPrefs.GetInt(GameConstants.unlockBhajiStoves + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }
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
        // The cook time must be set before the fades and the fill below read timeOfStoveForCook.
        setCookingTime();
        SoundManager._instance.boilingSound(0.3f);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(transform);
        // Moving the timer to the last sibling draws it above the item just parented to the stove.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
            {
                timer.SetActive(true);
               
                timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() => {
                    timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                });
                // The raw sprite fades out while the child cooked sprite fades in one second
                // sooner, so the cooked look is complete before the countdown ends.
                itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
                itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook -1);
                StartCoroutine(waitTillItemCooked());

            });
        });
    }

    void setCookingTime()
    {
        if (!isInstantCook)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE;
        }
        else
        {
            timeOfStoveForCook = 0;
        }
    }

    IEnumerator waitTillItemCooked()
    {
        // Only the first smoke object stays on while cooking.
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
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);

        });

        // Waits the same time as the fill tween, so the cooked flag is set about when the timer
        // bar fills.
        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("B1_1");
        SoundManager._instance.itemCookSound(0.3f);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        if (!isAutoOn)
        {
            // Any earlier burn countdown is stopped first, so only one can mark the item burnt.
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
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
            });

        });
        // If the burn time passes without stopBurnCoroutine, the item switches from cooked to
        // burnt, the second smoke object shows, and its child sprite becomes the third
        // transformation sprite.
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE);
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
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
        Tutorial.instance.BurnTutorial();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransformation[2];
    }

    public override void disableSmoke()
    {
        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);
        }
    }
}
