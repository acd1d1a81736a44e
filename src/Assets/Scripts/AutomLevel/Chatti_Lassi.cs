/*
 * Runs a lassi pot that, once started and unlocked, plays a looping pour animation while a timer
 * fills, then spawns glassToMake glass copies and hands each to indianDishesHolderManager. Start
 * begins the first batch. Each later batch needs another startJuicer call, which isWorking blocks
 * until the current batch is done. upgradeItem swaps the pot sprite by stored tier and has the
 * glass template refresh itself, so later clones take its look.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class Chatti_Lassi : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;
    [Header("GameObjects")]
    public GameObject glass;
    public GameObject glassClone;
    public GameObject timer;
    [Header("Ui Stuff")]
    public Sprite[] upgradeImage;
    public Image chattiAnimation;    
    public Sprite[] chattiAnimationSprite;
    [Header("Other Variables")]
    public bool isWorking, isLocked;
    public int glassToMake;
    public bool isInstantCook;
    /// <summary>
    /// Seconds the timer takes to fill; setTime sets it at each start, and it is 0 in instant mode.
    /// </summary>
    public int timerOfChatti;
    /// <summary>
    /// Handle to the endless animation coroutine, kept so the timer's completion can stop it.
    /// </summary>
    public Coroutine fillCoroutine;



    void Start()
    {
        startJuicer();
    }
    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        if (isInstantCook)
        {
            timerOfChatti = 0;
        }
        else
        {
            timerOfChatti = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
        }
    }

    public void startJuicer()
    {
        // Does nothing while a batch runs or while the pot is locked, so repeated calls never
        // overlap batches.
        if (!isWorking && !isLocked)
        {
            setTime();
            gameObject.SetActive(true);
            SoundManager._instance.grinderSound(0.3f);
            isWorking = true;
            fillCoroutine = StartCoroutine(startPouring());
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
            });

            // Batch completion hangs on this tween. After the fill and a shrink, the animation
            // stops and the glasses are made; with timerOfChatti at 0 this happens almost at once.
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfChatti).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                    if (fillCoroutine != null)
                    {
                        StopCoroutine(fillCoroutine);
                    }
                    SoundManager._instance.fryingCompleteSound(0.3f);
                    // Each clone comes from the glass template, is turned on, scaled to half size
                    // and left clickable.
                    for (int i = 0; i < glassToMake; i++)
                    {
                        glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);
                        glassClone.SetActive(true);
                        glassClone.transform.SetParent(transform);
                        glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        glassClone.GetComponent<Image>().SetNativeSize();
                        glassClone.GetComponent<Image>().raycastTarget = true;
                        indianDishesHolderManager.sendLassiGlassOnPositions(glassClone);
                    }

                    // Cleared only after all glasses exist, so a new batch can start from here on.
                    isWorking = false;
                   
                });
            });
        }
    }

    public void upgradeItem()
    {
      if(PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses+"2",0)==1)
        {
            GetComponent<Image>().sprite = upgradeImage[2];
            glass.GetComponent<Glass_Lassi>().upgradeItem();
        }
      else if(PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "1", 0) == 1)
        {
            GetComponent<Image>().sprite = upgradeImage[1];
            glass.GetComponent<Glass_Lassi>().upgradeItem();
        }
      else
        {
            GetComponent<Image>().sprite = upgradeImage[0];
            glass.GetComponent<Glass_Lassi>().upgradeItem();
        }
    }

    IEnumerator startPouring()
    {
        chattiAnimation.gameObject.SetActive(true);
        int counter = 0;       
        // Loops forever and wraps the frame index: with 8 sprites, counter runs 0 to 7 and back to
        // 0, one frame per 0.1 s. Only StopCoroutine ends it.
        while (true)
        {
            if(counter==chattiAnimationSprite.Length)
            {
                counter = 0;
            }
            chattiAnimation.sprite = chattiAnimationSprite[counter];           
            counter++;
            yield return new WaitForSeconds(.1f);
        }
    }
}
