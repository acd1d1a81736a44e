/*
 * Runs a tappable cooker that produces a batch of fries. A click, when isClickable and isFree,
 * calls startFryer, which ignores calls while isWorking. It fills the timer image over
 * ItemsEconomy.TIMER_OF_FRYER and afterwards instantiates friesToMake copies of the fries template
 * as children. upgradeItem swaps the fryer sprite and upgrades the template, so later copies start
 * with the upgraded sprite.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Fryer : TappingItems
{
	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("GameObjects")]
	public GameObject fries;
	public GameObject friesClone;
	public GameObject whiteSmoke;
	public GameObject friesInFryer;
	public GameObject timer;
	public Animator animationOfSoup;

	[Header ("Other Variables")]
	public bool isFree;
	public bool isWorking;
	public int friesToMake;
	public Sprite[] upgradeImage;

	// Use this for initialization
	void Start () 
	{
	}

	public void startFryer()
	{
		if (!isWorking) {
			// Animaiton Other Stuff
			animationOfSoup.enabled = true;
			whiteSmoke.SetActive (true);
			SoundManager._instance.boilingSound (0.3f);


			isWorking = true;
			// Resets the fill so each run starts from empty.
			timer.transform.GetChild (0).GetComponent<Image> ().fillAmount = 0;
			timer.SetActive (true);
			timer.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.2f).OnComplete (delegate {
				timer.transform.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 0.2f);
			});
			timer.transform.GetChild (0).GetComponent<Image> ().DOFillAmount (1f, ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete (delegate {
				timer.transform.DOScale (new Vector3 (0.7f, 0.7f, 0.7f), 0.1f).OnComplete (delegate {
					timer.SetActive (false);
				});
			});

			// A DOScale lasting TIMER_OF_FRYER serves as the cooking delay, and its completion
			// clears isWorking and spawns the batch.
			transform.DOScale (Vector3.one, ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete (delegate {
				isWorking = false;
				// Animaiton Other Stuff
				animationOfSoup.enabled = false;
				whiteSmoke.SetActive (false);
				SoundManager._instance.fryingCompleteSound (0.3f);

				for (int x = 0; x < friesToMake; x++) {
					// friesClone keeps only the last copy made.
					friesClone = Instantiate (fries, fries.transform.position, Quaternion.identity);
					friesClone.transform.SetParent (transform);
					friesClone.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
					friesClone.GetComponent<Image>().SetNativeSize ();
					friesClone.SetActive (true);
				}
			});
		}
	}

	public void upgradeItem()
	{
		// As in Fries.upgradeItem, the last matching level wins, and the template is upgraded once
		// per set flag with the same final result.
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup1", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradeImage [0];
			fries.GetComponent<Fries> ().upgradeItem ();
		}
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup2", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradeImage [1];
			fries.GetComponent<Fries> ().upgradeItem ();
		}
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup3", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradeImage [2];
			fries.GetComponent<Fries> ().upgradeItem ();
		}

	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && isFree) {
			Tutorial.instance.offTutorial ();
			SoundManager._instance.itemTapSound (0.3f);
			startFryer ();
		}
	}
}
