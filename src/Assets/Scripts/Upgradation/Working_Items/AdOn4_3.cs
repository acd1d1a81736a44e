/*
 * Runs a sauce item whose look, plated sprite and mix time follow the saved upgrade level, and
 * hands a plated copy of it to the sauce manager. upgradeItem first runs DoActiveItems to show or
 * hide the item from its saved unlock flag. It then picks sprite set 3, 2 or 1, checking level 2
 * before level 1. startMixing plays a mixer animation while the raw sprite fades out over time,
 * then restores the item and sends the same kind of plated copy. clickOnItem refuses clicks while
 * isMixing is set.
 */
using DG.Tweening;


using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;



public class AdOn4_3 : Sauce

{

	public GameObject mixer;



	/// <summary>
	/// Per-level sprite sets; upgradeItem copies one of them into mixAnimation element by element,
	/// so each needs at least as many entries as mixAnimation.
	/// </summary>
	public Sprite[] mixAnimation1;



	public Sprite[] mixAnimation2;



	public Sprite[] mixAnimation3;



	/// <summary>
	/// startMixing reads indices 0, 1 and 2, for the item's own image, mixSauce and the mixer.
	/// </summary>
	public Sprite[] mixAnimation;



	public Image mixSauce;



	/// <summary>
	/// Fade length in seconds: 1 at either upgrade level, 2 without upgrades, and 0 in startMixing
	/// once instant cooking is on.
	/// </summary>
	private float time;



	private bool isInstantCookOn;



	private bool isMixing;



	public override void activeInstantCooking()

	{

		isInstantCookOn = true;

	}



	public override void upgradeItem()

	{

		DoActiveItems();

		// Level 2 is tested first, so a save with both flags set uses level 2 assets; index 2 must
		// exist in sauceUpgrade2PlateImage and sauceRawImage.
		if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "2") == 1)

		{

			saucePlateImage = sauceUpgrade2PlateImage[2];

			GetComponent<Image>().sprite = sauceRawImage[2];

			for (int i = 0; i < mixAnimation.Length; i++)

			{

				mixAnimation[i] = mixAnimation3[i];

			}

			time = 1f;

		}

		else if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "1") == 1)

		{

			saucePlateImage = sauceUpgrade2PlateImage[1];

			GetComponent<Image>().sprite = sauceRawImage[1];

			for (int j = 0; j < mixAnimation.Length; j++)

			{

				mixAnimation[j] = mixAnimation2[j];

			}

			time = 1f;

		}

		else

		{

			saucePlateImage = sauceUpgrade2PlateImage[0];

			GetComponent<Image>().sprite = sauceRawImage[0];

			for (int k = 0; k < mixAnimation.Length; k++)

			{

				mixAnimation[k] = mixAnimation1[k];

			}

			time = 2f;

		}

		priceOfItem = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE;

	}



	public override void DoActiveItems()

	{

		// The unlock flag is keyed by the GameObject name, so renaming the object in the scene
		// changes which saved flag applies.
		if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + base.name) == 1 || byDefaultUnlock)

		{

			// The Particles key records that the unlock effect has played, so particles and sound
			// appear only the first time the item is seen unlocked.
			if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + base.name + "Particles") == 0)

			{

				PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + base.name + "Particles", 1);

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



	public override void clickOnItem()

	{

		if (isClickable && !isMixing)

		{

			if (PlayerPrefs.GetInt(GameConstants.pooriSaladToturial) == 1)

			{

				Tutorial.instance.offTutorial();

			}

			Tutorial.instance.offTutorial();

			// The clone copies this whole GameObject and sits under it at unit scale;
			// raycastTarget is turned off so the copy does not take clicks meant for the item.
			cloneObject = Object.Instantiate(transform.gameObject, transform.position, Quaternion.identity);

			cloneObject.GetComponent<Image>().sprite = saucePlateImage;

			cloneObject.transform.SetParent(transform);

			cloneObject.transform.localScale = Vector3.one;

			cloneObject.GetComponent<Image>().SetNativeSize();

			cloneObject.GetComponent<Image>().raycastTarget = false;

			setPrice(cloneObject);

			sauceManager.clickOnSauce(cloneObject);

		}

	}



	private void startMixing()

	{

		GetComponent<Image>().sprite = mixAnimation[0];

		mixSauce.sprite = mixAnimation[1];

		mixer.GetComponent<Image>().sprite = mixAnimation[2];

		// With instant cooking both fades run in 0 seconds, so the completion callbacks follow
		// almost at once.
		if (isInstantCookOn)

		{

			time = 0f;

			SoundManager._instance.sparckleSound(0.3f);

		}

		else

		{

			SoundManager._instance.choppingSound(0.3f);

		}

		mixer.SetActive(true);

		mixSauce.DOFade(1f, time);

		mixer.GetComponent<Animation>().Play();

		// The outer callback ends the mix and hides the mixer; the inner zero-length fade restores
		// full opacity before the plated copy is made.
		GetComponent<Image>().DOFade(0f, time).OnComplete(delegate

		{

			isMixing = false;

			mixer.GetComponent<Animation>().Stop();

			mixSauce.DOFade(0f, 0f);

			mixer.SetActive(false);

			GetComponent<Image>().DOFade(1f, 0f).OnComplete(delegate

			{

				cloneObject = Object.Instantiate(transform.gameObject, transform.position, Quaternion.identity);

				// Unlike clickOnItem, this path destroys the clone's children, leaving only the
				// plated sprite.
				for (int i = 0; i < cloneObject.transform.childCount; i++)

				{

					Object.Destroy(cloneObject.transform.GetChild(i).gameObject);

				}

				cloneObject.GetComponent<Image>().sprite = saucePlateImage;

				cloneObject.transform.SetParent(transform);

				cloneObject.transform.localScale = Vector3.one;

				cloneObject.GetComponent<Image>().SetNativeSize();

				cloneObject.GetComponent<Image>().raycastTarget = false;

				setPrice(cloneObject);

				sauceManager.clickOnSauce(cloneObject);

			});

		});

	}

}
