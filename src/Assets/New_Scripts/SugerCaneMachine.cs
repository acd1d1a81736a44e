using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes juice glasses in batches. One start runs an animation and a timer, then spawns glassToMake
/// clones of the glass template and hands them to the holder manager.
/// </summary>
public class SugerCaneMachine : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;     // script of all type of items.
    [Header("GameObjects")]
    public GameObject glass;                                        // Juice glass over juice machine.
    public GameObject glassClone;                                   // clone of juice glass.
    public GameObject timer;        
    [Header("Ui Stuff")]
    public Sprite[] upgradeImage;                                   // change the image for increasing the rate of making glass.
    public Sprite[] machineAnimationSprite;                         // Images for animation
    public Sprite[] update1;
    public Sprite[] update2;
    public Sprite[] update3;
    [Header("Other Variables")]
    public bool isWorking;                                          // To check if it is already working or not.
    public bool isLocked;                                   
    public int glassToMake;                                         // Number of making the glass at one time.
    public bool isInstantCook;                                      // For making quickly.
    public int timerOfMachine;                                       // Timer.

    public Coroutine fillCoroutine;
    // Start is called before the first frame update
    void Start()
    {
        startJuicer();
    }

    public void activeInstantCooking()                                    // if double speed (booster) power up is on, then instant cooking is true.
    {
        isInstantCook = true;
    }

    private void setTime()                                                // if instant cooking is true, then timer per game is 0(zero) else timer given.
    {
        if (isInstantCook)
        {
            timerOfMachine = 0;
        }
        else
        {
            timerOfMachine = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;
        }
    }
    public void startJuicer()                   // starts the machine. - animation - cloning the glass - adding the glass's clone in glass nest 
    {
        // Upgrades are read again on every start, so a bought upgrade changes the next batch size
        // without a reload.
        upgradeItem();
        // isWorking blocks a second start during a batch. It is cleared only after the glasses are
        // spawned, so a start call during a batch is ignored.
        if (!isWorking && !isLocked)
        {
            setTime();
            gameObject.SetActive(true);
            SoundManager._instance.grinderSound(0.3f);
            isWorking = true;                                                   // For checking if the machine is already working
            fillCoroutine = StartCoroutine(startPouring());
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
            });
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMachine).OnComplete(() =>                  // after that particular time, co-routine started.
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                    // Stops the frame animation in case it has not finished its last wait.
                    if (fillCoroutine != null)
                    {
                        StopCoroutine(fillCoroutine);
                    }
                    SoundManager._instance.fryingCompleteSound(0.3f);
                    for (int i = 0; i < glassToMake; i++)
                    {
                        // glassClone ends up holding only the last glass of the batch.
                        glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);                // clone
                        glassClone.SetActive(true);
                        glassClone.transform.SetParent(transform);
                        glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        glassClone.GetComponent<Image>().SetNativeSize();
                        glassClone.GetComponent<Image>().raycastTarget = true;
                        indianDishesHolderManager.sendSugerCaneGlassOnPositions(glassClone);                           // posting the clone object in glass nest, and clone object will be passed to script for serving it to customer.
                    }
                    isWorking = false;                                      // For now machine is not working and can restart it.
                });

            });
        }
    }

    /// <summary>
    /// The highest saved level wins, so "2" is checked before "1".
    /// </summary>
    public void upgradeItem()               // When upgrade male, thn juice machine upgrade depends on what info loaded in game, so it is called in Start() also.
                                            // loaded the upgraded aniamtion images,(number of glass),upgraded machine and upgraded glass(price of glass).
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "2", 0) == 1)
        {
            // Frames are copied in place. machineAnimationSprite must be at least as long as the
            // chosen update array, and any extra entries keep older frames.
            for (int i = 0; i < update3.Length; i++)
            {
                machineAnimationSprite[i] = update3[i];
            }
            glassToMake = 3;
            GetComponent<Image>().sprite = upgradeImage[2];
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "1", 0) == 1)
        {
            for (int i = 0; i < update2.Length; i++)
            {
                machineAnimationSprite[i] = update2[i];
            }
            glassToMake = 2;
            GetComponent<Image>().sprite = upgradeImage[1];
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }
        else
        {
            for (int i = 0; i < update1.Length; i++)
            {
                machineAnimationSprite[i] = update1[i];
            }
            GetComponent<Image>().sprite = upgradeImage[0];
            glassToMake = 1;
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }
    }

    IEnumerator startPouring()                                                      // it is animation for making the glass.
    {
        // Spreads the frames evenly over the machine timer. The float cast matters: 5 s over 3
        // frames gives about 1.67 s, where integer division would give 1.
        float timerOfAnimation = (float)timerOfMachine / machineAnimationSprite.Length;

        int counter = 0;
        while (true)
        {
            transform.GetComponent<Image>().sprite = machineAnimationSprite[counter];
            counter++;
            // The last frame is shown with no wait after it. With 3 frames at 2 s each, frames
            // appear at 0, 2 and 4 s. A timer of 0 shows one frame per rendered frame.
            if (counter >= machineAnimationSprite.Length)
            {
                break;
            }
            yield return new WaitForSeconds(timerOfAnimation);
        }
    }
}
