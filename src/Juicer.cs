/*
 * Drives the juice jug that fills a glass. jugFillGlass runs one chained tween sequence: it moves
 * and tilts the jug, shows the pouring image and a radial timer, fills the glass image, then
 * rights the jug and tells gameManager a glass is filled. isWorking is shared state that blocks a
 * second pour until that chain ends. upgradeItem swaps the jug and pouring sprites to match the
 * saved juice-glass tier. serveDrinkAuto marks the glass full before asking it to serve itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
public class Juicer : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Positions")]
    public Transform[] positions;
    [Header("GameObjects")]
    public GameObject glass;
    public GameObject originalJuicer;
    public GameObject glassClone;
    public GameObject glassPositionInJuicer;
    public GameObject timer;
    Coroutine jugCoroutine;
    [Header("Ui Stuff")]
    public Image pouringImages;
    public Sprite[] spriteOfPouring;
    public Sprite[] upgradeImage;
    [Header("Other Variables")]
    public bool isWorking;
    public int glassToMake;
    public Coroutine fillCoroutine;
    // Start is called before the first frame update
    void Start()
    {
        startJuicer();
    }
    public void jugFillGlass(GameObject glass)
    {
        // Nothing happens while a pour is running or the glass is already full. isWorking is set
        // here and cleared only in the last callback, so taps during a pour are ignored.
        if (!isWorking && !glass.GetComponent<Glass>().isFilled)
        {
            SoundManager._instance.pouringSound(0.3f);
            isWorking = true;
            originalJuicer.transform.DOMove(glass.GetComponent<Glass>().positionOfJug.position, 0.3f).OnComplete(delegate
            {
                originalJuicer.transform.DORotate(new Vector3(0, 0, 45), 0.1f).OnComplete(delegate
                 {
                     pouringImages.gameObject.SetActive(true);
                     // The timer fill is reset to 0 on each pour. It then counts up over
                     // TIMER_OF_JUICER, the same duration as the glass fill below.
                     timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
                     timer.SetActive(true);
                     timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(delegate
                     {
                         timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
                     });
                     timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_JUICER).OnComplete(delegate
                       {
                           timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate
                             {
                                 timer.SetActive(false);
                             });
                       });
                     // The glass fill, not the timer, drives the rest of the chain. The glass is
                     // flagged filled before the jug rotates back, and isWorking clears only after
                     // that rotation.
                     glass.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_JUICER).OnComplete(delegate
                     {
                         pouringImages.gameObject.SetActive(false);
                         glass.GetComponent<Glass>().isFilled = true;
                         originalJuicer.transform.DORotate(Vector3.zero, 0.1f).OnComplete(delegate
                         {
                             isWorking = false;
                             gameManager.glassFilled();
                         });
                     });
                 });
            });
        }
    }
    public void placeJugOnOriginalPlace()
    {
        // Stops any tweens still running on the jug so they don't fight the return move to
        // positions[1].
        originalJuicer.transform.DOKill();
        originalJuicer.transform.DOMove(positions[1].position, 0.3f);
    }
    public void startJuicer()
    {
    }
    public void upgradeItem()
    {
        // Tiers are checked highest first, so with tiers 1 and 2 both saved, index 2 wins. With
        // none saved, index 0 is used. Every branch also refreshes the glass sprites.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "2", 0) == 1)
        {
            originalJuicer.GetComponent<Image>().sprite = upgradeImage[2];
            pouringImages.sprite = spriteOfPouring[2];
            glass.GetComponent<Glass>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "1", 0) == 1)
        {
            originalJuicer.GetComponent<Image>().sprite = upgradeImage[1];
            pouringImages.sprite = spriteOfPouring[1];
            glass.GetComponent<Glass>().upgradeItem();
        }
        else
        {
            originalJuicer.GetComponent<Image>().sprite = upgradeImage[0];
            pouringImages.sprite = spriteOfPouring[0];
            glass.GetComponent<Glass>().upgradeItem();
        }

    }


    public void serveDrinkAuto()
    {
        // The glass serves only while isFilled is true, so the fill image and the flag are forced
        // full first.
        glass.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
        glass.GetComponent<Glass>().isFilled = true;
        glass.GetComponent<Glass>().serveDrinkAuto();
    }
    IEnumerator startPouring()
    {
        pouringImages.gameObject.SetActive(true);
        while (true)
        {
            pouringImages.sprite = spriteOfPouring[0];
            yield return new WaitForSeconds(0.1f);
            pouringImages.sprite = spriteOfPouring[1];
            yield return new WaitForSeconds(0.1f);
        }
    }
}
