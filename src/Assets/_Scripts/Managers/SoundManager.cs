/*
 * Central audio player for the game. One instance is kept across scene loads, holds clips and four
 * AudioSources assigned in the Inspector, and gives each game event its own play method. Music
 * runs on musicAudioSource and plays only when the PlayerPrefs musicStatus key reads 1. Every
 * other method plays on a source only when soundStatus reads 1, and both keys default to 1 when
 * unset. Methods backed by an array pick a clip at random, voice-over methods stay silent while a
 * voice clip is still playing, and BurnSound and TrashSound step through their clips in a fixed
 * order saved in PlayerPrefs.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	#region SoundManager Variables

	[Header("Managers")]//---------------------
	public static SoundManager _instance;	


//------------------------------------ Audio Sources-----------------------------------------

	[Header("Audio Sources")]//---------------------
	public AudioSource soundAudioSource;
	/// <summary>
	/// The only source whose clip is replaced at runtime (see changeTrack) and the only one started
	/// with Play rather than PlayOneShot.
	/// </summary>
	public AudioSource musicAudioSource;

	/// <summary>
	/// Customer voices and ButtonDabao check isPlaying on this source, so only one of those clips
	/// is heard at a time.
	/// </summary>
	public AudioSource voiceOversSource;
	/// <summary>
	/// Used only by PlayThis, which keeps arbitrary clips passed by callers off the shared effects
	/// source.
	/// </summary>
	public AudioSource tutorialSource;
	/// <summary>
	/// Played by TimerRefresh at a fixed volume of 0.3.
	/// </summary>
	public AudioClip TimerRefill;
//--------------------------------------- Tracks ---------------------------------------
	[Header("Tracks")]//---------------------
	public AudioClip[] gamePlayMusic;
	public AudioClip mainMenuMusic;
	public AudioClip levelSelectionMusic;


//------------------------------------ Game Complete Sounds -----------------------------------------

	[Header("Game Complete Sounds")]//---------------------
	public AudioClip[] levelComplete;
	public AudioClip[] levelFail;

//--------------------------------------- Pop Up ---------------------------------------
	[Header("Pop Ups")]//---------------------
	public AudioClip[] popUp;
	public AudioClip[] popDown;





//------------------------------------ UI Sounds -----------------------------------------

	[Header("UI Sounds")]//---------------------
	public AudioClip[] buttons;
	public AudioClip[] coinsAdd;
	public AudioClip coinsCount;
	public AudioClip coinsThrough;
	public AudioClip[] coinsSubtract;
	public AudioClip[] clock;
	public AudioClip[] customerEnter;
	public AudioClip[] customerLeave;
	public AudioClip[] sparckles;



	//------------------------------------ Power up Sounds -----------------------------------------
	[Header("Power up Sounds")]//---------------------
	public AudioClip  doubleCoins;
	public AudioClip  instantCook;
	public AudioClip noBurnPan;
	public AudioClip noAngryCustomer;
	/// <summary>
	/// levelCompleteSound plays this single clip instead of a random levelComplete clip when the
	/// player got a key.
	/// </summary>
	public AudioClip GotKey;


//------------------------------------ Game Play Sounds -----------------------------------------

	[Header("Game Play Sounds")]//---------------------
	public AudioClip orderGoing;
	public AudioClip orderServe;
	public AudioClip  cakeOrPiePlace;
	public AudioClip  comboActive;
	public AudioClip  powerUpActive;
	public AudioClip levelButtonAppear;
	public AudioClip upgradeItem;
	public AudioClip placePlate;
	public AudioClip[] itemCook;
	public AudioClip itemRecieve;
	public AudioClip  itemBurnt;
	public AudioClip[] trash;
	public AudioClip itemPick;
	public AudioClip boiling;
	public AudioClip fryingComplete;
	public AudioClip frying;
	public AudioClip[] itemPlaced;
	public AudioClip itemTap;
	public AudioClip[] itemUnlock;
	public AudioClip wrongPick;
	public AudioClip pouring;
	public AudioClip ovenDoorOpen;
	public AudioClip ovenDoorClose;
	public AudioClip oven;
	public AudioClip saucePouring;
	public AudioClip itemThrow;
	public AudioClip golGappyMaking;
	public AudioClip typing;
	public AudioClip dosaMaking;
	public AudioClip iceCream;
	public AudioClip grilling;
	public AudioClip grinder;
	public AudioClip chopping;
	public AudioClip spining;
	public AudioClip spinStoped;
	/// <summary>
	/// Played on voiceOversSource rather than soundAudioSource, so these clips share the
	/// one-voice-at-a-time rule with customer voices.
	/// </summary>
	public AudioClip[] buttonDabao;
	public AudioClip TapHere;
	public AudioClip TapToCook;
	public AudioClip TapOnCooked;
	public AudioClip TapOnDish;
	public AudioClip TapOnDrinks;
	public AudioClip TapOnItem;
	public AudioClip TapOnSalad;
	public AudioClip TapOnSauce;
	public AudioClip InstantCook;
	public AudioClip NoCustomerGetAngry;
	public AudioClip DontBurn;
	public AudioClip DontDispose;
	/// <summary>
	/// BurnSound reads indices 0 to 3, so this array needs at least four clips.
	/// </summary>
	public AudioClip[] burnSounds;
	/// <summary>
	/// TrashSound reads indices 0 to 2, so this array needs at least three clips. The lowercase
	/// trashSound method does not use this array; it picks from trash.
	/// </summary>
	public AudioClip[] TrashSounds;



	/// <summary>
	/// Each voice-over array is indexed at random by its matching method and needs at least one
	/// clip.
	/// </summary>
	[Header("Voice Overs")]//---------------------
	public AudioClip[] maleWaiting;
	public AudioClip[] maleHappy;
	public AudioClip[] maleAngry;
	public AudioClip[] femaleWaiting;
	public AudioClip[] femaleHappy;
	public AudioClip[] femaleAngry;
	#endregion

	#region SoundManager Functions 
 

	/// <summary>
	/// The first manager keeps itself in _instance. Any later copy, such as one placed in a scene
	/// loaded afterwards, destroys its own GameObject, so only one set of sources plays.
	/// </summary>
	void Awake(){
		if (_instance == null) {
			_instance = this;
		} else {

			Destroy (this.gameObject);
		}
			
		// Keeps the manager's GameObject, along with the music on its source, alive when a new
		// scene loads.
		DontDestroyOnLoad (this.gameObject);
	
	}


	/// <summary>
	/// An unset musicStatus counts as 1, so music is on by default. Any stored value other than 1
	/// keeps it silent. Calling Play while the source is already playing restarts the clip from the
	/// start.
	/// </summary>
	public void playMusic(){
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {
			
			musicAudioSource.Play ();

		}
	}

	/// <summary>
	/// The clip is assigned even when music is switched off, so a later playMusic call plays this
	/// track rather than the old one.
	/// </summary>
	public void changeTrack(AudioClip track){
		musicAudioSource.clip = track;
		playMusic ();
	}

	/// <summary>
	/// Unlike playMusic, this does not check musicStatus, so it stops the source in every case.
	/// </summary>
	public void stopMusic(){
		musicAudioSource.Stop ();
	}








	/// <summary>
	/// When the sound setting is on, isGotKey picks between the single GotKey clip and a random
	/// levelComplete clip, played at the volume the caller passes.
	/// </summary>
	public void levelCompleteSound(bool isGotKey,float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			if (isGotKey) {
				soundAudioSource.PlayOneShot (GotKey, volume);
			} else {
				// The int overload of Random.Range excludes its upper bound. With three clips it
				// returns 0, 1 or 2, which is always a valid index.
				int randomSound = Random.Range (0, levelComplete.Length);
				soundAudioSource.PlayOneShot (levelComplete [randomSound], volume);
			}

		}
	}

	public void levelFailSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, levelFail.Length);
			soundAudioSource.PlayOneShot (levelFail [randomSound], volume);
		}
	}

public void loadOrderSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			// Always the first popUp clip, so this sound is the same every time, unlike
			// popUpSound.
			soundAudioSource.PlayOneShot (popUp [0], volume);
		}
	}

public void popUpSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, popUp.Length);
			soundAudioSource.PlayOneShot (popUp [randomSound], volume);
		}
	}
	/// <summary>
	/// The random index is drawn first, but nothing plays if a voice-over is still running. The
	/// call is dropped, not queued.
	/// </summary>
	public void ButtonDabao(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int i = Random.Range (0, buttonDabao.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (buttonDabao [i], volume);
			}
		}
	}
	/// <summary>
	/// Plays any clip the caller passes on the tutorial source, with volume 1 by default, and still
	/// obeys the soundStatus setting.
	/// </summary>
	public void PlayThis(AudioClip audio, float volume = 1f){
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			     tutorialSource.PlayOneShot(audio, volume);
		}
	}
	/// <summary>
	/// Takes no volume parameter; the refill clip always plays at 0.3.
	/// </summary>
	public void TimerRefresh(){
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (TimerRefill, 0.3f);
		}
	}
public void popDownSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, popDown.Length);
			soundAudioSource.PlayOneShot (popDown [randomSound], volume);
		}
	}

	public void buttonSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, buttons.Length);
			soundAudioSource.PlayOneShot (buttons [randomSound], volume);
		}
	}

public void coinsAddSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, coinsAdd.Length);
			soundAudioSource.PlayOneShot (coinsAdd [randomSound], volume);
		}
	}

public void coinsSubtractSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, coinsSubtract.Length);
			soundAudioSource.PlayOneShot (coinsSubtract [randomSound], volume);
		}
	}

	public void clockSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, clock.Length);
			soundAudioSource.PlayOneShot (clock [randomSound], volume);
		}
	}

public void customerEnterSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, customerEnter.Length);
			soundAudioSource.PlayOneShot (customerEnter [randomSound], volume);
		}
	}

public void customerLeaveSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, customerLeave.Length);
			soundAudioSource.PlayOneShot (customerLeave [randomSound], volume);
		}
	}

public void sparckleSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, sparckles.Length);
			soundAudioSource.PlayOneShot (sparckles [randomSound], volume);
		}
	}

public void coinsCountSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (coinsCount, volume);
		}
	}

/// <summary>
/// If any voice clip, male or female, is still playing on voiceOversSource, this request is
/// dropped. For example, a waiting line asked for during a happy line is never heard.
/// </summary>
public void maleWaitingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, maleWaiting.Length);
				if (!voiceOversSource.isPlaying) {
					voiceOversSource.PlayOneShot (maleWaiting [randomSound], volume);
				}
				


			
		}
	}
	/// <summary>
	/// Works the same way as maleWaitingSound, but picks from the maleHappy array.
	/// </summary>
	public void maleHappySound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, maleHappy.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (maleHappy [randomSound], volume);
			}




		}
	}

	/// <summary>
	/// Works the same way as maleWaitingSound, but picks from the maleAngry array.
	/// </summary>
	public void maleAngrySound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, maleAngry.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (maleAngry [randomSound], volume);
			}




		}
	}


	/// <summary>
	/// Shares voiceOversSource with the male methods, so a female line cannot start over a male
	/// line either.
	/// </summary>
	public void femaleWaitingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, femaleWaiting.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (femaleWaiting [randomSound], volume);
			}




		}
	}
	public void femaleHappySound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, femaleHappy.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (femaleHappy [randomSound], volume);
			}




		}
	}

	public void femaleAngrySound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int randomSound = Random.Range (0, femaleAngry.Length);
			if (!voiceOversSource.isPlaying) {
				voiceOversSource.PlayOneShot (femaleAngry [randomSound], volume);
			}




		}
	}

/// <summary>
/// Several cooking and placing methods give volume a default of 0.3, so callers may leave it out.
/// Methods with no default need an explicit volume.
/// </summary>
public void itemCookSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, itemCook.Length);
			soundAudioSource.PlayOneShot (itemCook [randomSound], volume);
		}
	}

public void cakeOrPiePlaceSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (cakeOrPiePlace, volume);
		}
	}

public void upgradeItemSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (upgradeItem, volume);
		}
	}



public void grillingSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (grilling, volume);
		}
	}

public void powerUpActiveSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (powerUpActive, volume);
		}
	}

public void orderGoingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (orderGoing, volume);
		}
	}

public void orderServeSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (orderServe, volume);
		}
	}

public void comboActiveSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (comboActive, volume);
		}
	}

public void itemBurntSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (itemBurnt, volume);
		}
	}

public void itemPickSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (itemPick, volume);
		}
	}

public void levelButtonAppearSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (levelButtonAppear, volume);
		}
	}

public void iceCreamSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (iceCream, volume);
		}
	}
	/// <summary>
	/// Random pick from itemUnlock, following the same pattern as the other array-backed effects.
	/// </summary>
	public void itemUnlockSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int sound = Random.Range (0, itemUnlock.Length);
			soundAudioSource.PlayOneShot (itemUnlock [sound], volume);
		}
	}

	public void itemTapSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (itemTap, volume);
		}
	}

/// <summary>
/// Picks at random from the trash array. It differs from TrashSound, which steps through
/// TrashSounds in a fixed order.
/// </summary>
public void trashSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, trash.Length);
			soundAudioSource.PlayOneShot (trash [randomSound], volume);
		}
	}

public void wrongPickSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (wrongPick, volume);
		}
	}

public void pouringSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (pouring, volume);
		}
	}

public void ovenDoorOpenSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (ovenDoorOpen, volume);
		}
	}

public void ovenDoorCloseSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (ovenDoorClose, volume);
		}
	}

public void ovenSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (oven, volume);
		}
	}

public void grinderSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (grinder, volume);
		}
	}

public void choppingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (chopping, volume);
		}
	}

public void saucePouringSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (saucePouring, volume);
		}
	}

public void itemThrowSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (itemThrow, volume);
		}
	}

/// <summary>
/// Random pick from itemPlaced, which needs at least one clip.
/// </summary>
public void itemPlacedSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			int randomSound = Random.Range (0, itemPlaced.Length);
			soundAudioSource.PlayOneShot (itemPlaced [randomSound], volume);
		}
	}

public void golGappyMakingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (golGappyMaking, volume);
		}
	}

public void fryingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (frying, volume);
		}
	}

public void boilingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (boiling, volume);
		}
	}

public void coinsThroughSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (coinsThrough, volume);
		}
	}

public void typingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (typing, volume);
		}
	}

public void dosaMakingSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (dosaMaking, volume);
		}
	}

public void placePlateSound(float volume = 0.3f){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (placePlate, volume);
		}
	}

public void fryingCompleteSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (fryingComplete, volume);
		}
	}

public void itemRecieveSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (itemRecieve, volume);
		}
	}

public void spiningSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (spining, volume);
		}
	}

public void spinStopedSound(float volume){

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			soundAudioSource.PlayOneShot (spinStoped, volume);
		}
	}
	/// <summary>
	/// Plays the burn clips in turn, with the position kept under the BurnsoundStatus key. The key
	/// defaults to 1 when unset, so the first call ever plays burnSounds[1]. Later calls play 2,
	/// then 3, then 0, then 1 again. A stored value outside 0 to 3 matches no branch, so nothing
	/// plays and the value never changes.
	/// </summary>
	public void BurnSound(float volume){
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			// Each branch writes the next position before returning. The else-if chain makes sure
			// only one branch runs per call, even though the key was just rewritten. PlayerPrefs
			// keeps the position between scenes and sessions.
			if (PlayerPrefs.GetInt (GameConstants.BurnsoundStatus, 1) ==0){
				soundAudioSource.PlayOneShot (burnSounds [0], volume);
				PlayerPrefs.SetInt  (GameConstants.BurnsoundStatus, 1);
			}
			else if (PlayerPrefs.GetInt (GameConstants.BurnsoundStatus, 1) ==1){
				soundAudioSource.PlayOneShot (burnSounds [1], volume);
				PlayerPrefs.SetInt  (GameConstants.BurnsoundStatus, 2);
			}
			else if (PlayerPrefs.GetInt (GameConstants.BurnsoundStatus, 1) ==2){
				soundAudioSource.PlayOneShot (burnSounds [2], volume);
				PlayerPrefs.SetInt  (GameConstants.BurnsoundStatus, 3);
			}
			else if (PlayerPrefs.GetInt (GameConstants.BurnsoundStatus, 1) ==3){
				soundAudioSource.PlayOneShot (burnSounds [3], volume);
				// Writing 0 here wraps the cycle back to burnSounds[0].
				PlayerPrefs.SetInt  (GameConstants.BurnsoundStatus, 0);
			}
		}
	}
	/// <summary>
	/// Plays the trash clips in turn, with the position kept under the TrashsoundStatus key, which
	/// defaults to 1. Calls therefore play TrashSounds[1], then [2], then [0], and repeat. A stored
	/// value outside 0 to 2 plays nothing and stays unchanged.
	/// </summary>
	public void TrashSound(float volume){
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {
			if (PlayerPrefs.GetInt (GameConstants.TrashsoundStatus, 1) == 0) {
				soundAudioSource.PlayOneShot (TrashSounds [0], volume);
				PlayerPrefs.SetInt (GameConstants.TrashsoundStatus, 1);
			} else if (PlayerPrefs.GetInt (GameConstants.TrashsoundStatus, 1) == 1) {
				soundAudioSource.PlayOneShot (TrashSounds [1], volume);
				PlayerPrefs.SetInt (GameConstants.TrashsoundStatus, 2);
			} else if (PlayerPrefs.GetInt (GameConstants.TrashsoundStatus, 1) == 2) {
				soundAudioSource.PlayOneShot (TrashSounds [2], volume);
				// Writing 0 here wraps the cycle, so the next call plays TrashSounds[0] and then
				// moves on to 1.
				PlayerPrefs.SetInt (GameConstants.TrashsoundStatus, 0);
			}
		}
	}
	#endregion

}
