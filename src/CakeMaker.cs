/*
 * Acts as a tappable cake maker. A tap starts a timed run: a radial timer fills, the maker's
 * sprite cycles through cutting frames, and at the end cakeToMake copies of the `cakes` template
 * are cloned and passed to gameManager.sendCakeOnPositions.
 * ItemsEconomy.instance.TIMER_OF_CAKE_MAKING sets the run length for both the timer fill and the
 * completion tween. upgradeItem picks one of three tiers from saved flags and sets the frames,
 * frame count, sprite and batch size, so it must run before startMaking for a tier to take effect.
 * isWorking blocks a new run from the start of one run until its completion callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class CakeMaker : TappingItems
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject cakes;
    public GameObject cakeClone;
    public GameObject timer;
    /// <summary>
    /// This handle lets each new run and each completion stop the frame loop.
    /// </summary>
    public Coroutine cuttingCoroutine;

    [Header("Other Variables")]
    public bool isWorking;
    /// <summary>
    /// Index into cakeCuttingAnimation. It is not reset between runs, so a new run resumes where
    /// the last frame left off.
    /// </summary>
    public int counterOfCake;
    /// <summary>
    /// The number of frame steps spread across one run; it sets the delay between frames.
    /// </summary>
    public int limitOfCutting;
    public int cakeToMake;
    public Sprite fullCake;

    public Sprite[] cakeCuttingAnimation;
    public Sprite[] cake1CuttAnimation;
    public Sprite[] cake2CuttAnimation;
    public Sprite[] cake3CuttAnimation;
    public Sprite[] upgradeImage;

    void Start()
    {
        
    }

    public void startMaking()
    {
        if (!isWorking)
        {
            Tutorial.instance.offTutorial();
            isWorking = true;
            // Child 0 of the timer is the fill image, emptied before each run so DOFillAmount
            // animates from 0 to 1.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            // Any earlier loop is stopped first, so two loops never swap the sprite at once.
            if(cuttingCoroutine != null)
                StopCoroutine(cuttingCoroutine);
            cuttingCoroutine = StartCoroutine(cakeCuttAnimation());
            // A quick pop to 1.7 that settles at 1.5.
            timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() => {
                timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            });
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_CAKE_MAKING).OnComplete(() => {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                });
            });
            // A tween to Vector3.one that leaves the scale unchanged when it is already one. It
            // then acts only as a TIMER_OF_CAKE_MAKING-second timer for the completion step below.
            transform.DOScale(Vector3.one, ItemsEconomy.instance.TIMER_OF_CAKE_MAKING).OnComplete(() => {
                
                isWorking = false;
                if (cuttingCoroutine != null)
                    StopCoroutine(cuttingCoroutine);
                // Each clone starts at the template's position, is scaled to 0.5, resized to its
                // sprite's native size, activated and handed to gameManager. The template itself
                // is never moved.
                for (int i = 0; i < cakeToMake; i++)
                {   
                    cakeClone = Instantiate(cakes, cakes.transform.position, Quaternion.identity);
                    cakeClone.transform.SetParent(transform);
                    cakeClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    cakeClone.GetComponent<Image>().SetNativeSize();
                    cakeClone.SetActive(true);
                    gameManager.sendCakeOnPositions(cakeClone);
                }

                
            });
        }
    }

    IEnumerator cakeCuttAnimation()
    {
        // Both operands are cast to float, so an integer timer still gives a fractional delay. For
        // example, a 6 s timer with limitOfCutting 3 gives one frame every 2 s.
        float timeToWait = (float)ItemsEconomy.instance.TIMER_OF_CAKE_MAKING / (float)limitOfCutting;
        while (true)
        {   
            // The wrap happens before indexing, so counterOfCake never reaches the array length
            // when it is read.
            if(counterOfCake == cakeCuttingAnimation.Length)
            {
                counterOfCake = 0;
            }
            GetComponent<Image>().sprite = cakeCuttingAnimation[counterOfCake];
            counterOfCake++;
            yield return new WaitForSeconds(timeToWait);
        }
    }

    IEnumerator ChangeCakeImage()
    {
        yield return new WaitForSeconds(1);
        // Shows the finished-cake sprite after a one-second wait.
        transform.GetComponent<Image>().sprite = fullCake;
    }

    public void upgradeItem()
    {
        // The array is first sized for tier 3. The tier 2 and default branches allocate again at
        // their own lengths.
        cakeCuttingAnimation = new Sprite[cake3CuttAnimation.Length];
        // The highest tier is checked first, so it wins when several flags are saved. Tier "2"
        // gives 9 frames and 3 cakes, tier "1" gives 6 frames and 2 cakes, and the default gives 3
        // frames and 1 cake.
        if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "2", 0) == 1)
        {
            fullCake = upgradeImage[2];
            limitOfCutting = 9;
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            cakeToMake = 3;
            for (int i = 0; i < cake3CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake3CuttAnimation[i];
            }
            cakes.GetComponent<Cake>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "1", 0) == 1)
        {
            cakeCuttingAnimation = new Sprite[cake2CuttAnimation.Length];
            for (int i = 0; i < cake2CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake2CuttAnimation[i];
            }
            limitOfCutting = 6;
            fullCake = upgradeImage[1];
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            cakeToMake = 2;
            cakes.GetComponent<Cake>().upgradeItem();
        }
        else
        {
            cakeCuttingAnimation = new Sprite[cake1CuttAnimation.Length];
            for (int i = 0; i < cake1CuttAnimation.Length; i++)
            {
                cakeCuttingAnimation[i] = cake1CuttAnimation[i];
            }
            limitOfCutting = 3;
            fullCake = upgradeImage[0];
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            cakeToMake = 1;
            cakes.GetComponent<Cake>().upgradeItem();
        }
        // Cake.upgradeItem on the template also runs after whichever branch ran, so each call of
        // this method runs it twice.
        cakes.GetComponent<Cake>().upgradeItem();
    }

    /// <summary>
    /// Produces the same batch as a finished run at once, with no timer, animation or isWorking
    /// check.
    /// </summary>
    public void serveCakeAuto()
    {
        for (int i = 0; i < cakeToMake; i++)
        {
            cakeClone = Instantiate(cakes, cakes.transform.position, Quaternion.identity);
            cakeClone.transform.SetParent(transform);
            cakeClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            cakeClone.GetComponent<Image>().SetNativeSize();
            cakeClone.SetActive(true);
            gameManager.sendCakeOnPositions(cakeClone);
            
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Both the touch flag set by enableTouch/disableTouch and an idle maker are required.
        // startMaking checks isWorking again.
        if (isClickable && !isWorking)
        {
            SoundManager._instance.itemTapSound(0.3f);
            startMaking();
            
        }
    }

    public void enableTouch()
    {
        isClickable = true;
    }

    public void disableTouch()
    {
        isClickable = false;
    }
}
