/*
 * A tappable maker that produces one to three gol gappy pieces after a timed fill and passes each
 * to the dish manager for placement. startMaking sets isWorking, shows a radial timer and runs a
 * looping sound coroutine. A scale tween on the maker that lasts the cook time serves as the
 * completion timer. upgradeItem runs DoActiveItems to show or hide the maker, then reads saved
 * tier flags to set the sprite, the batch count and the piece's sprite. Instant cooking makes the
 * cook time zero and swaps the loop sound for a single effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GolGappyMaker : TappingItems
{

    #region Managers
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;
    #endregion

    #region Game Objects Variables
    //gameobjects
    [Header("GameObjects")]
    public GameObject golGappy;
    public GameObject golGappyClone;
    public GameObject timer;
    Coroutine golGappyFilingCoroutine;
    #endregion

    #region Other Variables
    //other variable
    [Header("Other Variables")]
    public bool isWorking;
    public float timerOfMaker;
    public int golGappyToMake;
    public Sprite[] upgradeImage;

    /// <summary>
    /// Once activeInstantCooking sets this, it stays set, since nothing here clears it.
    /// </summary>
    bool isInstantCook;

    // Start is called before the first frame update
    #endregion


    void Start()
    {
        
    }
    public void activeInstantCooking()
    {
        isInstantCook = true;
    }

    void setTime()
    {
        if (isInstantCook)
        {
           // A zero duration makes the fill and completion tweens end at once.
           timerOfMaker = 0;
        }
        else
        {
            timerOfMaker = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
        }
    }
    // function to start making gol gappy
    public void startMaking()
    {
        // isWorking blocks a second batch until the current one finishes.
        if (!isWorking)
        {
            setTime();
           
            isWorking = true;
            Tutorial.instance.offTutorial();
            // The fill is reset before the timer is shown, so the bar starts empty.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);

            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
            });

            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                });
            });
            // Any leftover sound loop is stopped before a new one may start, so two loops never
            // overlap.
            if (golGappyFilingCoroutine != null)
            {
                StopCoroutine(golGappyFilingCoroutine);
            }
            
            if (isInstantCook)
            {
                SoundManager._instance.sparckleSound(0.3f);
            }
            else
            {
                golGappyFilingCoroutine = StartCoroutine(playSound());
            }
           
            // Scaling to Vector3.one acts as a timer of length timerOfMaker. Its callback clears
            // isWorking, stops the loop and spawns the batch.
            transform.DOScale(Vector3.one, timerOfMaker).OnComplete(() =>
            {
                isWorking = false;
                if(golGappyFilingCoroutine != null)
                {
                    StopCoroutine(golGappyFilingCoroutine);
                }
                SoundManager._instance.ovenDoorOpenSound(0.3f);
                // With golGappyToMake 3, three clones are made from the template and each is
                // handed to placeGolGappyOnPlace. golGappyClone ends up holding only the last one.
                for (int i=0; i < golGappyToMake; i++)
                {
                    golGappyClone = Instantiate(golGappy, golGappy.transform.position, Quaternion.identity);
                    golGappyClone.transform.SetParent(transform);
                    golGappyClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    golGappyClone.GetComponent<Image>().SetNativeSize();
                    golGappyClone.SetActive(true);
                    indianDishesHolderManager.placeGolGappyOnPlace(golGappyClone);
                }
                
            });

        }
    }

   

    public void upgradeItem()
    {
        DoActiveItems();
        // The highest tier wins: flag 2 gives three pieces per batch, flag 1 gives two, and no
        // flag gives one.
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "2", 0) == 1)
        {
            GetComponent<Image>().sprite = upgradeImage[2];
            golGappyToMake = 3;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1", 0) == 1)
        {
            GetComponent<Image>().sprite = upgradeImage[1];
            golGappyToMake = 2;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        else
        {
            GetComponent<Image>().sprite = upgradeImage[0];
            golGappyToMake = 1;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        golGappy.GetComponent<GolGappy>().upgradeItem();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isClickable)
        {
            if (!isWorking)
            {
                Tutorial.instance.offTutorial();
                SoundManager._instance.itemTapSound(0.3f);
                startMaking();
            }
        }
    }
    public void DoActiveItems()
    {
        // The maker is shown if it is unlocked by a saved flag under its object name or by
        // default. The particles flag makes the unlock effect and sound play only once.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(0.3f);
            }
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator playSound()
    {
        
        
            // This loops until StopCoroutine ends it, playing the sound every 0.4 seconds.
            while (true)
            {
            SoundManager._instance.golGappyMakingSound(0.3f);
                yield return new WaitForSeconds(0.4f);

            }
        

    }
}
