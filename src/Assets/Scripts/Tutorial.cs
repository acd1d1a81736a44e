/*
 * Runs a one-time, step-by-step kitchen tutorial: other code sends a string id to
 * sendIDForTutorial, and each id maps to one or more steps gated by PlayerPrefs flags, so a step
 * is shown at most once per stored flag. A shown step fills a dialogue bar with text, turns on a
 * background overlay, makes one of gameManager's tutorial targets clickable and starts the looping
 * hand animation on it. The hand animations and dialogue bars share the hand transform and the
 * dialogueBar arrays, so a new step's DOKill or offTutorial stops whatever the previous step left
 * running. Trash and burn hints work the same way with their own panels and flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Tutorial : MonoBehaviour {
    /// <summary>
    /// Supplies objectsForTutorial; each tutorial step uses a fixed index into it, so the shown
    /// cases need at least 42 entries (highest index used is 41).
    /// </summary>
    public GameManager gameManager;
	/// <summary>
	/// Set in Awake by the first instance only; SoundManager and other scripts are expected to
	/// reach the tutorial through this field.
	/// </summary>
	public static Tutorial instance;

    [Header("GameObject")]
    public GameObject hand;
    /// <summary>
    /// Destination of the drag hint; draggingHand writes it and startMovingHand reads it again on
    /// every cycle.
    /// </summary>
    public GameObject toObject;
    /// <summary>
    /// Start point of the drag hint; the hand returns here after each move toward toObject.
    /// </summary>
    public GameObject fromObject;
    /// <summary>
    /// Indexed by the dialoguebarNumber argument (0, 1 or 2 in sendIDForTutorial); each entry pairs
    /// with textOfCharacter and dialogueBarPositions at the same index.
    /// </summary>
    public GameObject[] dialogueBar;
    /// <summary>
    /// Indices 0 to 2 are the on-screen targets for the matching dialogue bars, and indices 3 and 4
    /// are the parking spots that offTutorial, TrashTutorial and BurnTutorial snap bars to, so at
    /// least five entries are needed.
    /// </summary>
    public Transform[] dialogueBarPositions;
    /// <summary>
    /// Only index 0 of the trash arrays is used by TrashTutorial.
    /// </summary>
    public GameObject[] dialogueBarTrash;
    public GameObject[] BGTrash;
    public Transform[] dialogueBarPositionsTrash;
    /// <summary>
    /// Single burn hint panel with its overlay and target position, used only by BurnTutorial.
    /// </summary>
    public GameObject dialogueBarBurn;
    public GameObject BGBurn;
    public Transform dialogueBarPositionsBurn;
    /// <summary>
    /// Text component inside each dialogue bar, same indexing as dialogueBar.
    /// </summary>
    public Text[] textOfCharacter;
    /// <summary>
    /// Indexed by the bgNumber argument, which is chosen per step and does not always equal the
    /// text index; the switch reaches index 42, so at least 43 entries are needed.
    /// </summary>
    public GameObject[] bgsForTutorial;
    public Coroutine textCoroutine;
    void Start() {

    }

    /// <summary>
    /// Keeps the first Tutorial that wakes; a later one leaves instance unchanged and stays alive
    /// as an ordinary component.
    /// </summary>
    void Awake() {
        if (instance == null) {
            instance = this;
        }
    }

    /// <summary>
    /// Shows the hand on the target and starts a pulse that repeats until the hand's tweens are
    /// killed. A null target, or this tutorial object being inactive, leaves the hand as it is.
    /// </summary>
    public void MoveHandOnPositionAndClick(GameObject position)
    {
        // Unity's null check is also true for a destroyed object, so a target destroyed between
        // steps is skipped here.
        if (position != null && gameObject.activeSelf) 
        {
            hand.SetActive(true);
            hand.transform.position=position.transform.position;
            startClicking1(position);
        }
    }


    /// <summary>
    /// One pulse takes 0.6 seconds: 0.3 s scaling up to 1.2 and 0.3 s back to 1, after which it
    /// calls itself again, so the loop only ends when something kills the hand's tweens.
    /// </summary>
    private void startClicking1(GameObject position) 
    {
    
        // Killing first stops any earlier pulse or drag loop on the hand; DOKill without
        // completion does not fire their OnComplete callbacks, so the old recursion stops instead
        // of running beside the new one.
        hand.transform.DOKill();
         hand.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .3f)
                .OnComplete(() => 
                {
                    // Re-snaps the hand once per cycle so it follows a target that moved; if the
                    // target was destroyed the hand keeps pulsing where it is.
                    if(position != null)
                    {
                        hand.transform.position=position.transform.position;
                    }
                  // The recursive call is queued as a callback, not made directly, so the call
                  // stack does not grow however long the pulse runs.
                  hand.transform.DOScale(Vector3.one, .3f).OnComplete(() => {
                        startClicking1(position);
                    });;
                });
    }

    /// <summary>
    /// Starts a looping drag hint from one object to another. The hand is placed at the start point
    /// even when this object is inactive, but the loop only runs while it is active.
    /// </summary>
    public void draggingHand(GameObject from,GameObject to)
    {
        fromObject=from;
        toObject=to;
        // Throws if from is null, because its transform is read before any check.
        hand.transform.position=fromObject.transform.position;
        startMovingHand();
    }
   /// <summary>
   /// Each cycle moves the hand to toObject in 0.5 s, hides it, moves it back to fromObject in 0.5
   /// s while hidden, then starts over; the active check is repeated every cycle, so disabling this
   /// object ends the loop at the next cycle.
   /// </summary>
   private void startMovingHand()
    {
                 if (gameObject.activeSelf)
                {
                     hand.SetActive(true);
                     hand.transform.DOMove(toObject.transform.position,.5f)
                         .OnComplete(() => {
                          // Hiding before the return leg makes the hint look like a one-way drag;
                          // the hand is turned on again at the start of the next cycle.
                          hand.SetActive(false);
                          hand.transform.DOMove(fromObject.transform.position,.5f)
                         .OnComplete(() => {
                            startMovingHand();
                         });
                     });
        }
    }

    /// <summary>
    /// Each case reads its PlayerPrefs flags in a fixed order and runs only the first step whose
    /// flag is still 0, so repeated calls with the same id advance one step per call (for example
    /// "A1" shows step 0, then 1, then 2) and then do nothing. An id with no matching case only
    /// logs.
    /// </summary>
    public void sendIDForTutorial(string id)
    {
        // Logs every id received, including ids that no case handles.
        Debug.Log("Tutorial: "+id);
        switch(id)
        {
            // Three-step chain: the first call shows text, background and target 0, the second 1,
            // the third 2.
            case "A1":
                          if (PlayerPrefs.GetInt(GameConstants.pattyToturial, 0) == 0) {
                    // The flag is written before anything is shown, so the step counts as done
                    // even when this object is inactive and typeWordOnDialogueOfCharacter or
                    // MoveHandOnPositionAndClick skip their work.
                    PlayerPrefs.SetInt(GameConstants.pattyToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[0],0,0);
                    // Making the target's Image a raycast target lets it receive the click the
                    // hand points at; this needs an Image component on that object.
                    gameManager.objectsForTutorial[0].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[0]);
                }
               else if(PlayerPrefs.GetInt(GameConstants.pattyStoveToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pattyStoveToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[1],1,0);
                    gameManager.objectsForTutorial[1].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[1]);
                }
               else if(PlayerPrefs.GetInt(GameConstants.pattyPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pattyPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[2],2,0);
                    gameManager.objectsForTutorial[2].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[2]);
                }
                break;
            // Single-step case: once its flag is set, later "A2" calls do nothing.
            case "A2":
                            if(PlayerPrefs.GetInt(GameConstants.pattyVegiToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pattyVegiToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[8],8,0);
                    gameManager.objectsForTutorial[8].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[8]);
                }
                break;
                case "A3":
                            if(PlayerPrefs.GetInt(GameConstants.pattySauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pattySauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[10],10,0);
                    gameManager.objectsForTutorial[10].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[10]);
                }
                break;
                // Same three-step pattern as "A1", using text, background and target indices 3 to
                // 5.
                case "B1":
                                if(PlayerPrefs.GetInt(GameConstants.fishToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.fishToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[3],3,0);
                    gameManager.objectsForTutorial[3].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[3]);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.fishStoveToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.fishStoveToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[4],4,0);
                    gameManager.objectsForTutorial[4].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[4]);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.fishPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.fishPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[5],5,0);
                    gameManager.objectsForTutorial[5].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[5]);
                }
                break;
                case "B2":
                if(PlayerPrefs.GetInt(GameConstants.fishVegiToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.fishVegiToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[9],9,0);
                    gameManager.objectsForTutorial[9].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[9]);
                }
                break;
                case "B3":
                if(PlayerPrefs.GetInt(GameConstants.fishSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.fishSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[11],11,0);
                    gameManager.objectsForTutorial[11].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[11]);
                }
                break;
                // Text, background and target indices differ here: text 24, background 25, target
                // 6.
                case "C1":
                                  if(PlayerPrefs.GetInt(GameConstants.cakeToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.cakeToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[24],25,0);
                    gameManager.objectsForTutorial[6].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[6]);
                }
                break;
                  // The lowercase "c" is matched exactly, since switch on a string is
                  // case-sensitive. Click follow-up steps like this one only point the hand at an
                  // object and do not change its raycastTarget.
                  case "c1_Click":
                                  if(PlayerPrefs.GetInt(GameConstants.cakePlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.cakePlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[6],6,0);
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[24]);
                }
                break;

                case "D1":
                                if(PlayerPrefs.GetInt(GameConstants.coldDrinkToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.coldDrinkToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[7],7,0);
                    gameManager.objectsForTutorial[7].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[7]);
                }
                break;

                // From here on the background index is often the text index plus one (text 12 with
                // background 13), so the two arguments must be kept in step by hand when steps are
                // added.
                case "A1_0":
                              if(PlayerPrefs.GetInt(GameConstants.shashlikToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.shashlikToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[12],13,0);
                    gameManager.objectsForTutorial[12].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[12]);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.shashlikStoveToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.shashlikStoveToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[13],14,0);
                    gameManager.objectsForTutorial[13].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[13]);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.shashlikPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.shashlikPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[14],15,0);
                    gameManager.objectsForTutorial[14].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[14]);
                }
                break;

                        case "A2_0":
                if(PlayerPrefs.GetInt(GameConstants.shashlikSaladToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.shashlikSaladToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[20],21,0);
                    gameManager.objectsForTutorial[20].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[20]);
                }
                break;
                        case "A3_0":
                if(PlayerPrefs.GetInt(GameConstants.BBQSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.BBQSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[22],23,0);
                    gameManager.objectsForTutorial[22].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[22]);
                }
                break;

                // Uses dialogue bar 1 instead of 0, so the text appears in the second bar at
                // dialogueBarPositions[1].
                case "B1_0":
                 if(PlayerPrefs.GetInt(GameConstants.riceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.riceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[15],16,1);
                    gameManager.objectsForTutorial[15].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[15]);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.ricePaneToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.ricePaneToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[16],17,1);
                    gameManager.objectsForTutorial[16].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[16]);
                }
               else if(PlayerPrefs.GetInt(GameConstants.ricePlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.ricePlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[17],18,1);
                    gameManager.objectsForTutorial[17].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[17]);
                }
                break;
                    case "B2_0":
                if(PlayerPrefs.GetInt(GameConstants.ManchorianSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.ManchorianSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[23],24,1);
                    gameManager.objectsForTutorial[23].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[23]);
                }
                break;
                    case "B3_0":
                if(PlayerPrefs.GetInt(GameConstants.riceSaladToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.riceSaladToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[21],22,1);
                    gameManager.objectsForTutorial[21].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[21]);
                }
                break;

                // Text 25 with background 26 and target 18; the target index does not follow the
                // text index.
                case "C1_0":
                                 if(PlayerPrefs.GetInt(GameConstants.pieMakerToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pieMakerToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[25],26,0);
                    gameManager.objectsForTutorial[18].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[18]);
                }
                break;
                // Follow-up for the "C1_0" step: it points at target 25 without changing its
                // raycastTarget.
                case "C1_0_Click":
                 if(PlayerPrefs.GetInt(GameConstants.pieToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pieToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[18],19,0);
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[25]);
                }
                break;

                case "D1_0":
                                 if(PlayerPrefs.GetInt(GameConstants.sodaDrinkToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.sodaDrinkToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[19],20,0);
                    gameManager.objectsForTutorial[19].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[19]);
                }
                break;

                // From this case on, every step also plays a voice clip through SoundManager after
                // the hand starts; the cases above play none.
                case "A1_1":
                               if(PlayerPrefs.GetInt(GameConstants.dosaToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.dosaToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[26],27,0);
                    gameManager.objectsForTutorial[26].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[26]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.dosaStoveToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.dosaStoveToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[27],28,0);
                    gameManager.objectsForTutorial[27].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[27]);
                     SoundManager._instance.PlayThis(SoundManager._instance.TapOnCooked);
                }
                else if(PlayerPrefs.GetInt(GameConstants.dosaPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.dosaPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[28],29,0);
                    gameManager.objectsForTutorial[28].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[28]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;
                     case "A2_1":
                     if(PlayerPrefs.GetInt(GameConstants.dosaSaladToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.dosaSaladToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[37],38,0);
                    gameManager.objectsForTutorial[37].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[37]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;
                     case "A3_1":
                if(PlayerPrefs.GetInt(GameConstants.dosaSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.dosaSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[40],41,0);
                    gameManager.objectsForTutorial[40].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[40]);
                           SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;

                         // Five-step chain; each call runs only the first unset flag, so it takes
                         // five "B1_1" calls to go through all of them.
                         case "B1_1":
                      if(PlayerPrefs.GetInt(GameConstants.pooriToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[29],30,1);
                    gameManager.objectsForTutorial[29].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[29]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.pooriPaneToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriPaneToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[30],31,1);
                    gameManager.objectsForTutorial[30].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[30]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapOnCooked);
                }
               else if(PlayerPrefs.GetInt(GameConstants.bhajiToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.bhajiToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[31],32,1);
                    gameManager.objectsForTutorial[31].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[31]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.bhajiPaneToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.bhajiPaneToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[32],33,1);
                    gameManager.objectsForTutorial[32].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[32]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapOnCooked);
                }
               else if(PlayerPrefs.GetInt(GameConstants.pooriPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[33],34,1);
                    gameManager.objectsForTutorial[33].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[33]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;

                 case "B2_1":
                 if(PlayerPrefs.GetInt(GameConstants.pooriSaladToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriSaladToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[38],39,1);
                    gameManager.objectsForTutorial[38].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[38]);
                         SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                else if(PlayerPrefs.GetInt(GameConstants.pooriSaladPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriSaladPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[39],40,1);
                    gameManager.objectsForTutorial[39].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[39]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;
                 case "B3_1":
                 if(PlayerPrefs.GetInt(GameConstants.pooriSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.pooriSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[41],42,1);
                    gameManager.objectsForTutorial[41].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[41]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;

                 case "C1_1":
                  if(PlayerPrefs.GetInt(GameConstants.lassiGlassToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.lassiGlassToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[34],35,0);
                    gameManager.objectsForTutorial[34].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[34]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapOnDrinks);
                }
                break;

                case "D1_1":
                              if(PlayerPrefs.GetInt(GameConstants.golGappyMakerClickedToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.golGappyMakerClickedToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[35],36,0);
                    gameManager.objectsForTutorial[35].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[35]);
                         SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;
                 case "D1_1_Click":
                                 if(PlayerPrefs.GetInt(GameConstants.golGappyClickedToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.golGappyClickedToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[36],37,0);
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[36]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;
                     // The key is GameConstants.runtutorialForSideTarget joined with the number,
                     // giving one flag per side hint; these hints only show text and do not move
                     // the hand or change any raycastTarget.
                     case "UseForSidetutprial1":
                     if(PlayerPrefs.GetInt(GameConstants.runtutorialForSideTarget+1, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.runtutorialForSideTarget+1, 1);
                    // All three side hints use background 12 and dialogue bar 2, the third bar,
                    // which no food step uses.
                    typeWordOnDialogueOfCharacter(GameConstants.sideTargetText[1],12,2);
                     SoundManager._instance.PlayThis(SoundManager._instance.DontBurn);
                }
                break;
                     case "UseForSidetutprial2":
                                         if(PlayerPrefs.GetInt(GameConstants.runtutorialForSideTarget+2, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.runtutorialForSideTarget+2, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.sideTargetText[2],12,2);
                     SoundManager._instance.PlayThis(SoundManager._instance.DontDispose);
                }
                break;
                     case "UseForSidetutprial3":
                                              if(PlayerPrefs.GetInt(GameConstants.runtutorialForSideTarget+3, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.runtutorialForSideTarget+3, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.sideTargetText[3],12,2);
                     SoundManager._instance.PlayThis(SoundManager._instance.NoCustomerGetAngry);
                }
                break;

                // Reuses target and background indices 0 to 3 from the "A1" chain but with its own
                // flags, so this chain runs independently of whether "A1" was finished.
                case "A1_2":
                               if(PlayerPrefs.GetInt(GameConstants.jalaibiToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.jalaibiToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[42],0,0);
                    gameManager.objectsForTutorial[0].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[0]);
                           SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.jalaibiStoveToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.jalaibiStoveToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[43],1,0);
                    gameManager.objectsForTutorial[1].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[1]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.sheeraPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.sheeraPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[44],2,0);
                    gameManager.objectsForTutorial[2].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[2]);
                           SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                  else if(PlayerPrefs.GetInt(GameConstants.jalaibiPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.jalaibiPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[45],3,0);
                    gameManager.objectsForTutorial[3].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[3]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;

                // Text 54 goes with background and target 12; in this group the text index no
                // longer lines up with the other two.
                case "A2_2":
                               if(PlayerPrefs.GetInt(GameConstants.kheerToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.kheerToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[54],12,0);
                    gameManager.objectsForTutorial[12].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[12]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;
                case "A3_2":
                               if(PlayerPrefs.GetInt(GameConstants.gulabJamanToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.gulabJamanToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[56],14,0);
                    gameManager.objectsForTutorial[14].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[14]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;

                 // Five steps on dialogue bar 1 with targets and backgrounds 4 to 8.
                 case "B1_2":
                                  if(PlayerPrefs.GetInt(GameConstants.prathaToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.prathaToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[46],4,1);
                    gameManager.objectsForTutorial[4].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[4]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.prathaPaneToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.prathaPaneToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[47],5,1);
                    gameManager.objectsForTutorial[5].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[5]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.kababToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.kababToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[48],6,1);
                    gameManager.objectsForTutorial[6].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[6]);
                           SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.kababPaneToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.kababPaneToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[49],7,1);
                    gameManager.objectsForTutorial[7].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[7]);
                          SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
               else if(PlayerPrefs.GetInt(GameConstants.prathaPlateToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.prathaPlateToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[50],8,1);
                    gameManager.objectsForTutorial[8].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[8]);
                            SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;
                  case "B2_2":
                 if(PlayerPrefs.GetInt(GameConstants.prathaSauceToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.prathaSauceToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[55],13,1);
                    gameManager.objectsForTutorial[13].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[13]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;
                  case "B3_2":
                 if(PlayerPrefs.GetInt(GameConstants.prathaSaladToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.prathaSaladToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[57],15,1);
                    gameManager.objectsForTutorial[15].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[15]);
                    SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;

                // Uses dialogue bar 1, while the other drink-station cases use bar 0.
                case "C1_2":
                             if(PlayerPrefs.GetInt(GameConstants.sugerCaneGlassToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.sugerCaneGlassToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[51],9,1);
                    gameManager.objectsForTutorial[9].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[9]);
                        SoundManager._instance.PlayThis(SoundManager._instance.TapOnDrinks);
                }
                break;

                // Text 52 with background and target 10; its follow-up click is the "D1_2_Click"
                // case.
                case "D1_2":
                               if(PlayerPrefs.GetInt(GameConstants.tandoorClickedToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.tandoorClickedToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[52],10,0);
                    gameManager.objectsForTutorial[10].GetComponent<Image>().raycastTarget = true;
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[10]);
                         SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
                }
                break;
                  // Follow-up for "D1_2": it points at target 11 without changing its
                  // raycastTarget.
                  case "D1_2_Click":
                                 if(PlayerPrefs.GetInt(GameConstants.nanClickedToturial, 0) == 0)
                {
                     PlayerPrefs.SetInt(GameConstants.nanClickedToturial, 1);
                    typeWordOnDialogueOfCharacter(GameConstants.tutorialText[53],11,0);
                    MoveHandOnPositionAndClick(gameManager.objectsForTutorial[11]);
                           SoundManager._instance.PlayThis(SoundManager._instance.TapOnDish);
                }
                break;
        }
    }

    /// <summary>
    /// Shows one step's text. It plays a sound, then, only while this object is active, turns on
    /// background bgNumber and bar dialoguebarNumber, sets the text and slides the bar from
    /// wherever it is to dialogueBarPositions[dialoguebarNumber] in 0.3 s.
    /// </summary>
    public void typeWordOnDialogueOfCharacter(string text,int bgNumber,int dialoguebarNumber) {
        // The sound plays even when this object is inactive and nothing else happens.
        SoundManager._instance.itemThrowSound(0.3f);
        if(gameObject.activeSelf == true)
        {
        // An index past the end of any of these arrays throws here, before the bar is moved.
        bgsForTutorial[bgNumber].SetActive(true);
        dialogueBar[dialoguebarNumber].SetActive(true);
        textOfCharacter[dialoguebarNumber].text = text;
        // Because offTutorial parks the bars at slot 3 or 4, this tween is what slides a bar from
        // its parked spot into view.
        dialogueBar[dialoguebarNumber].transform.DOMove(dialogueBarPositions[dialoguebarNumber].position, 0.3f)
                                .OnComplete(() => {
                                    dialogueBar[dialoguebarNumber].SetActive(true);
        });
        }
    }

    /// <summary>
    /// Ends the current step: every tutorial background and the hand are hidden, the hand's looping
    /// tweens are killed, and each dialogue bar is hidden and parked. The trash and burn panels are
    /// left as they are.
    /// </summary>
    public void offTutorial() {
        for (int i = 0; i < bgsForTutorial.Length; i++) {
            bgsForTutorial[i].SetActive(false);
        }
        // Without this kill, the pulse or drag callback would keep going and turn the hand back
        // on.
        hand.transform.DOKill();
        hand.SetActive(false);

        for (int i = 0; i < dialogueBar.Length; i++) {
            dialogueBar[i].SetActive(false);
            // The int overload of Random.Range excludes its upper bound, so each bar is parked at
            // slot 3 or 4 chosen at random; duration 0 moves it at once.
            dialogueBar[i].transform.DOMove(dialogueBarPositions[UnityEngine.Random.Range(3, 5)].position, 0f);
        }
    }

    /// <summary>
    /// Plays the trash sound, then shows the one-time trash hint if its flag is unset. The hint
    /// hides and parks the regular dialogue bars so only the trash panel shows, then slides it in.
    /// </summary>
    public void TrashTutorial() {
        // Stored values 0 through 3 (missing key reads as 1) all play the same sound at volume
        // 0.3; any other stored value plays nothing.
        if(PlayerPrefs.GetInt(GameConstants.TrashsoundStatus, 1) == 0){
            SoundManager._instance.TrashSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.TrashsoundStatus, 1) == 1){
            SoundManager._instance.TrashSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.TrashsoundStatus, 1) == 2){
            SoundManager._instance.TrashSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.TrashsoundStatus, 1) == 3){
            SoundManager._instance.TrashSound(0.3f);
        }
         // As in sendIDForTutorial, the flag is set before the active check, so calling this while
         // the object is inactive uses up the hint without showing it.
         if (PlayerPrefs.GetInt(GameConstants.itemTrash_tutorial, 0) == 0) {
                PlayerPrefs.SetInt(GameConstants.itemTrash_tutorial, 1);
                
           
        if(gameObject.activeSelf == true)
        {
            BGTrash[0].SetActive(true);
        dialogueBarTrash[0].SetActive(true);
            // Clears any step text still on screen so it does not overlap the trash panel; the
            // hand and the background overlays are not touched.
            for (int i = 0; i < dialogueBar.Length; i++) {
            dialogueBar[i].SetActive(false);
            dialogueBar[i].transform.DOMove(dialogueBarPositions[UnityEngine.Random.Range(3, 5)].position, 0f);
        }
        // The TapHere clip plays only after the panel has finished its 0.3 s slide.
        dialogueBarTrash[0].transform.DOMove(dialogueBarPositionsTrash[0].position, 0.3f)
                                .OnComplete(() => {
                                    dialogueBarTrash[0].SetActive(true);
                                    SoundManager._instance.PlayThis(SoundManager._instance.TapHere);
        });
        }
        }
    }

      /// <summary>
      /// Burn counterpart of TrashTutorial with its own sound-status key, flag and single panel; no
      /// voice clip plays after the slide.
      /// </summary>
      public void BurnTutorial() {
        if(PlayerPrefs.GetInt(GameConstants.BurnsoundStatus, 1) == 0){
            SoundManager._instance.BurnSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.BurnsoundStatus, 1) == 1){
            SoundManager._instance.BurnSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.BurnsoundStatus, 1) == 2){
            SoundManager._instance.BurnSound(0.3f);
        }else if(PlayerPrefs.GetInt(GameConstants.BurnsoundStatus, 1) == 3){
            SoundManager._instance.BurnSound(0.3f);
        }
         // The flag is written before the active check, so an inactive tutorial object silently
         // consumes this hint.
         if (PlayerPrefs.GetInt(GameConstants.itemBurn_tutorial, 0) == 0) {
                PlayerPrefs.SetInt(GameConstants.itemBurn_tutorial, 1);
                
           
        if(gameObject.activeSelf == true)
        {
            BGBurn.SetActive(true);
        dialogueBarBurn.SetActive(true);
            // Hides and parks the regular bars at slot 3 or 4, so the burn panel is the only
            // dialogue visible.
            for (int i = 0; i < dialogueBar.Length; i++) {
            dialogueBar[i].SetActive(false);
            dialogueBar[i].transform.DOMove(dialogueBarPositions[UnityEngine.Random.Range(3, 5)].position, 0f);
        }
        dialogueBarBurn.transform.DOMove(dialogueBarPositionsBurn.position, 0.3f)
                                .OnComplete(() => {
                                    dialogueBarBurn.SetActive(true);
        });
        }
        }
    }

    /// <summary>
    /// Only plays the button sound; it changes no tutorial state.
    /// </summary>
    public void toggleTutorial()
    {
        SoundManager._instance.buttonSound(0.3f);
    }
#region ButtonsAction

    /// <summary>
    /// Generic button handler that hides whatever object the button passes in; a null argument
    /// throws before anything is hidden.
    /// </summary>
    public void clickOnOnButton(GameObject objectToOff) {
        SoundManager._instance.buttonSound(0.3f);
        objectToOff.SetActive(false);
    }
#endregion
}
