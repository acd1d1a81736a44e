/*
 * Drives one level button on the level-selection map. playAnimations reads saved progress from
 * PlayerPrefs to give the button one of three looks: locked, current level, or completed with up
 * to three stars. It also awards the level's key once and asks the LevelManager to scroll to the
 * button. It sets subLevelNumbers and, through checkIsLevelOpen, isOpen, which selectLevel reads
 * on a click, so playAnimations must run before a click for those values to match saved progress.
 * selectLevel then checks energy, counts toward an ad, stores the chosen level and sub-level, and
 * opens the matching screen or requests a content download.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;

    [Header("GameObjects")]
    public GameObject whiteCircle;
    public GameObject particles;
    public GameObject proPic;
    public GameObject starParent;
    public GameObject[] nextKeyDoor;
    public GameObject text;
    public GameObject keyObject;
    /// <summary>
    /// keyAddAnimation uses element 0 as the fly-to target and element 1 as the reset spot, so it
    /// needs at least two entries.
    /// </summary>
    public Transform[] keyMovePosition;
    public GameObject newWorldButton;

    [Header("Variables")]
    public int levelNumber;
    /// <summary>
    /// Sub-level to play next. playAnimations loads it from PlayerPrefs and advances it by one for
    /// completed levels; selectLevel accepts values up to 3.
    /// </summary>
    public int subLevelNumbers;
    public int key;
    /// <summary>
    /// Once the saved key total reaches this value, the button is shown and the level counts as
    /// open.
    /// </summary>
    public int requiredKeys;
    /// <summary>
    /// Denominator of the keyStatus label; the numerator shown is capped at this value.
    /// </summary>
    public int slotKeys;
    public int stars;
    /// <summary>
    /// One-based index into AssetsLoadingScript's downloaded bundles, read only for levels above
    /// 40.
    /// </summary>
    public int sceneNumber;
    public int scrolViewNumber;
    public bool isBonusLevel;
    public bool isTable1;
    public float valueOfScroll;
    /// <summary>
    /// Set by checkIsLevelOpen; selectLevel rejects clicks while it is false.
    /// </summary>
    public bool isOpen;

    [Header("UI Stuff")]
    public Sprite completeLevelStone;
    public Sprite unlockLevelStone;
    public Sprite lockImage;
    public Image selfImage;
    public Text keyStatus;
 
    void Start()
    {
    
        // Clicks route to selectLevel, so the Button must sit on this same object.
        transform.GetComponent<Button>().onClick.AddListener(selectLevel);
        
    }

    public void playAnimations()
    {
        // Start from the lock sprite; the branches below replace it for reached levels.
        selfImage.sprite = lockImage;

        // Once the saved key total reaches requiredKeys, show the button with a 1.2x pop lasting
        // 0.6 s in all and enable its door objects.
        if (PlayerPrefs.GetInt(GameConstants.keyValue) >= requiredKeys)
        {
            gameObject.SetActive(true);
            transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1, 1, 1), 0.3f);
            });

            for (int i = 0; i < nextKeyDoor.Length; i++)
            {
                nextKeyDoor[i].SetActive(true);
            }
        }

        // GameConstants.levelNumber is a key prefix, so this flags level 1 as reached on every
        // call, which keeps the first level reached on a fresh save.
        PlayerPrefs.SetInt(GameConstants.levelNumber + 1, 1);

        // Saved sub-level for this level, defaulting to 1 when nothing is stored.
        subLevelNumbers = PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + levelNumber,1);

        checkIsLevelOpen();

        // A flag of 1 under the prefix plus this level's number marks the level as reached.
        // Otherwise only the stars are hidden and the button keeps the lock sprite.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + levelNumber, 0) == 1)
        {
            // The second key records that this level's key was already counted, so the total rises
            // at most once per level even though playAnimations runs each time the map opens.
            if (PlayerPrefs.GetInt(GameConstants.keyGot + levelNumber, 0) == 1 && PlayerPrefs.GetInt(GameConstants.keyGot + "isAdded of" + levelNumber,0) == 0) 
            {
                PlayerPrefs.SetInt(GameConstants.keyGot + "isAdded of" + levelNumber, 1);
                int keys = PlayerPrefs.GetInt(GameConstants.keyValue, 0);
                keys++;
                PlayerPrefs.SetInt(GameConstants.keyValue, keys);
                StartCoroutine(keyAddAnimation());
            }

            keyObject.SetActive(false);
            proPic.SetActive(true);
            whiteCircle.SetActive(true);
            particles.SetActive(true);
            text.SetActive(true);
            starParent.SetActive(true);

            // If the next level is not yet reached, this is the current level: it keeps the
            // highlight objects, gets the unlock stone and becomes the scroll target.
            if (PlayerPrefs.GetInt(GameConstants.levelNumber + (levelNumber + 1), 0) != 1)
            {
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.12f, 0.38f, 0.61f, 1f) ;
                selfImage.sprite = unlockLevelStone;
                levelManager.changeScrollValue(this);
            }
            else
            {
                // A stored sub-level N lights N stars and moves subLevelNumbers to N + 1. For
                // example, a stored 3 shows all three stars and leaves 4, which selectLevel turns
                // into the no-job dialogue. Other values light no stars and stay unchanged, and
                // the new value is kept in memory only.
                switch (subLevelNumbers)
                {
                    case 1:
                        subLevelNumbers = 2;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        break;
                    case 2:
                        subLevelNumbers = 3;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        break;
                    case 3:
                        subLevelNumbers = 4;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        break;
                }
                
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.37f, 0.39f, 0.301f, 255f);
                selfImage.sprite = completeLevelStone;
                // newWorldButton is optional and is only shown from a completed level.
                if(newWorldButton != null)
                {
					newWorldButton.SetActive(true);
                }

                levelManager.changeScrollValue(this);
                // The key icon stays visible on a completed level until its key has been counted.
                if(PlayerPrefs.GetInt(GameConstants.keyGot + "isAdded of" + levelNumber, 0) == 1)
                {
                    keyObject.SetActive(false);
                }
                else
                {
                    keyObject.SetActive(true);
                }
                proPic.SetActive(false);
                whiteCircle.SetActive(false);
                particles.SetActive(false);
             
            }
             
			transform.GetComponent<Button>().enabled = true;
        }
        else
        {
            starParent.SetActive(false);
        }

        // Shows keys held over slotKeys, capped: with 7 keys and slotKeys 5 the label reads 5/5.
        if (keyStatus != null)
        {
            if (PlayerPrefs.GetInt(GameConstants.keyValue) <= slotKeys)
            {
                keyStatus.text = PlayerPrefs.GetInt(GameConstants.keyValue) + "/" + slotKeys;
            }
            else
            {
                keyStatus.text = slotKeys + "/" + slotKeys;
            }
        }

        text.GetComponent<Text>().text = levelNumber.ToString();
    }
    /// <summary>
    /// After 1 s, plays a sound and stops the key's idle Animation. It then fades the image to
    /// transparent over 1 s while moving it toward keyMovePosition[0] over 5 s, and finally hides
    /// it and snaps it back to keyMovePosition[1].
    /// </summary>
    IEnumerator keyAddAnimation()
    {
        yield return new WaitForSeconds(1);
        SoundManager._instance.itemUnlockSound(0.3f);
        keyObject.GetComponent<Animation>().Stop();
        keyObject.SetActive(true);
        keyObject.GetComponent<Image>().DOFade(0f, 1f);
        keyObject.transform.DOMove(keyMovePosition[0].position, 5f).OnComplete(() =>
        {
            keyObject.SetActive(false);
            keyObject.transform.DOMove(keyMovePosition[1].position, 0f);
        });
    }

    public void selectLevel()
    {
        SoundManager._instance.buttonSound(0.3f);
        // Closed levels go straight to the explanation dialogue with requiredKeys.
        if (isOpen)
        {     
            PlayerPrefs.SetInt(GameConstants.isLevelClicked,1);

            if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME > 0)
            {
                // Clearing this flag lets the next out-of-energy click schedule a refill
                // notification again.
                PlayerPrefs.SetInt(GameConstants.isEnergyFilledSchedualed, 0);

                // Values above 3 mean every sub-level is done.
                if (subLevelNumbers <= 3)
                {                  
                    // A selection that finds the counter at 2 shows ad slot 5, and the counter
                    // restarts at 1 after the increment. So from 0 the ad appears on the third
                    // selection and then on every second one.
                    int selectionAdCounter = PlayerPrefs.GetInt("Selection Ad", 0);
                    if (selectionAdCounter == 2)
                    {
                        CustomAnalytics.logDesignEvent("Selection_Ad_Show");

                        ConsoliGSSUtills.showAd(5);

                        selectionAdCounter = 0;
                    }
                    selectionAdCounter++;
                    PlayerPrefs.SetInt("Selection Ad", selectionAdCounter);

                    // The chosen level and sub-level are stored before any screen opens, including
                    // on the download path below.
                    ItemsEconomy.instance.initializeData(levelNumber, subLevelNumbers);
                    PlayerPrefs.SetInt(GameConstants.levelNumber, levelNumber);
                    PlayerPrefs.SetInt(GameConstants.subLevels, subLevelNumbers);
                    // Levels above 40 need their content bundle, found at index sceneNumber - 1 in
                    // isDownloaded.
                    if (levelNumber > 40)
                    {
                        if (AssetsLoadingScript.instance.isDownloaded[sceneNumber - 1])
                        {
                            if (isBonusLevel)
                            {
                                Debug.Log("Yes");
                                PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 1);
                                if (isTable1)
                                {
                                    levelManager.showObjectiveScreen(1);
                                }
                                else
                                {
                                    levelManager.showObjectiveScreen(2);
                                }
                            }
                            else
                            {
                                Debug.Log("Yes No");
                                PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 0);
                                levelManager.showTargetScreen();
                            }

                        }
                        else
                        {
                            
                            // When the bundle is missing, name it and start its download instead
                            // of opening a screen.
                            AssetsLoadingScript.instance.bundleToDownload = sceneNumber - 1;                                                         
                            AssetsLoadingScript.instance.LoadDLCButton();
                            
                        }
                    }
                    else
                    {
                        // Same screen choice as the downloaded branch. Bonus levels set the bonus
                        // flag and open objective screen 1 or 2 by isTable1; others clear the flag
                        // and open the target screen.
                        if (isBonusLevel)
                        {
                            Debug.Log("Yes");
                            PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 1);
                            if (isTable1)
                            {
                                levelManager.showObjectiveScreen(1);
                            }
                            else
                            {
                                levelManager.showObjectiveScreen(2);
                            }
                        }
                        else
                        {
                            Debug.Log("Yes No");
                            PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 0);
                            levelManager.showTargetScreen();
                        }
                    }
                }
                else
                {
                    levelManager.showNoJobAvailableDialogue();
                }
            }
            else
            {
                levelManager.showEnergyLowMsg();
                // Only one refill notification is scheduled while energy stays empty, because the
                // flag is cleared only when a selection finds energy.
                if (PlayerPrefs.GetInt(GameConstants.isEnergyFilledSchedualed, 0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.isEnergyFilledSchedualed, 1);

                    SimpleLocalNotifications.LocalNotifications.SchedulewithCallBack(1, Application.productName, "Your Energy is refilled. Tap to start cooking", false);
                }
            }
        }
        else
        {
            levelManager.ShowWhyLevelCantOpen(requiredKeys, true);
        }
    }

    /// <summary>
    /// Open when the saved key total, default 0, is at least requiredKeys; a requiredKeys of 0
    /// opens the level with no keys.
    /// </summary>
    void checkIsLevelOpen()
    {
        if (PlayerPrefs.GetInt(GameConstants.keyValue, 0) >= requiredKeys)
        {

            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
    }
}
