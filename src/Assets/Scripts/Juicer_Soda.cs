/*
 * Soda machine that fills a template glass on a timer and hands a copy of it to the manager.
 * startJuicer runs a looping pour animation and two fill tweens lasting TIMER_OF_SODA_MACHINE
 * seconds. When the glass fill completes, it clones the glass with its table sprite and passes the
 * clone to juicer_Soda_Manager. It starts once in Start and again whenever a served glass calls
 * startJuicer, so the cycle repeats, and upgradeItem picks the pour frames and glass sprites for
 * the saved tier.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Juicer_Soda : MonoBehaviour
{
    [Header("Managers")]
    public Jicer_Soda_Manager juicer_Soda_Manager;

    [Header("GameObjects")]
    public GameObject glass;
    public GameObject glassClone;
    public GameObject glassPositionInJuicer;
    public GameObject timer;

    [Header("Ui Stuff")]
    public Image pouringImage;
    public Sprite[] spriteOfPouring;

    public Sprite[] spriteOf0Pouring;
    public Sprite[] spriteOf1Pouring;
    public Sprite[] spriteOf2Pouring;


    [Header("Other Variables")]
    public bool isWorking;
    public bool isLocked;
    public Coroutine fillCoroutine;

    // Start is called before the first frame update
    void Start()
    {
        startJuicer();
    }


    public void startJuicer()
    {
        // isWorking blocks a second start while a fill is running, and a locked machine never
        // starts.
        if (!isWorking && !isLocked)
        {
            gameObject.SetActive(true);
            SoundManager._instance.pouringSound(0.3f);
            isWorking = true;
            fillCoroutine = StartCoroutine(startPouring());
            pouringImage.gameObject.SetActive(true);
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
            });
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, ItemsEconomy.instance.TIMER_OF_SODA_MACHINE).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
         {
             timer.SetActive(false);
         });
            });


            // Completion of this fill ends a cycle: the pour loop stops, the clone is made from
            // the template glass, and the template's fill is reset to 0 so the next cycle starts
            // empty.
            glass.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, ItemsEconomy.instance.TIMER_OF_SODA_MACHINE).OnComplete(() =>
            {
                if (fillCoroutine != null)
                {
                    StopCoroutine(fillCoroutine);
                }
                pouringImage.gameObject.SetActive(false);
                SoundManager._instance.fryingCompleteSound(0.3f);
                glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);
                glassClone.GetComponent<Image>().sprite = glassClone.GetComponent<Glass_Soda>().tableImage;
                // The clone hides its fill child and shows the table sprite at half scale,
                // parented to the machine.
                glassClone.transform.GetChild(0).gameObject.SetActive(false);
                glassClone.SetActive(true);
                glassClone.transform.SetParent(transform);
                glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                glassClone.GetComponent<Image>().SetNativeSize();
                glassClone.GetComponent<Image>().raycastTarget = true;
                juicer_Soda_Manager.sendSodaGlassOnPositions(glassClone);
                // Clearing isWorking here lets the next startJuicer call begin a new fill.
                isWorking = false;
                glass.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
            });
        }
    }


    public void upgradeItem()
    {
        // The highest tier wins. Frames are copied by index, so spriteOfPouring must be at least
        // as long as the chosen tier array.
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            for (int i = 0; i < spriteOf2Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf2Pouring[i];
            }
            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            for (int i = 0; i < spriteOf1Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf1Pouring[i];
            }
            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
        else
        {
            for (int i = 0; i < spriteOf0Pouring.Length; i++)
            {
                spriteOfPouring[i] = spriteOf0Pouring[i];
            }
            glass.GetComponent<Glass_Soda>().upgradeItem();
        }
    }

    IEnumerator startPouring()
    {
        pouringImage.gameObject.SetActive(true);
        // Swaps between the first two frames every 0.1 s until the coroutine is stopped when the
        // fill completes.
        while (true)
        {
            pouringImage.sprite = spriteOfPouring[0];

            yield return new WaitForSeconds(0.1f);
            pouringImage.sprite = spriteOfPouring[1];

            yield return new WaitForSeconds(0.1f);
        }
    }
}
