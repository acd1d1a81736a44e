/*
 * Runs a timed cook when tapped, then clones the fruit template fruitToMake times and passes each
 * clone to the holder manager for placement. startMaking sets the duration and shows a radial
 * timer that fills over that time. A scale tween to Vector3.one of the same length serves as its
 * end-of-cook timer. isWorking blocks another start until that tween finishes. upgradeItem sets
 * the sprite and the batch size (1, 2 or 3) from the saved tandoor level and refreshes the
 * template's sprite.
 */
using System.Collections;



using DG.Tweening;



using UnityEngine;



using UnityEngine.EventSystems;



using UnityEngine.UI;



public class FruitSaladMaker : TappingItems



{



	[Header("Managers")]



	public IndianDishesHolderManager indianDishesHolderManager;



	[Header("GameObjects")]



	public GameObject fruit;



	public GameObject fruitMaking;



	public GameObject fruitSaladClone;



	public GameObject timer;



	private Coroutine nanMakingCoroutine;



	[Header("Other Variables")]



	public bool isWorking;



	public float timerOfMaker;



	public int fruitToMake;



	public Sprite[] upgradeImage;



	public Sprite[] fruitAnimationImages;



	/// <summary>
	/// Set by activeInstantCooking; once true, every later cook uses a 0 second timer.
	/// </summary>
	private bool isInstantCook;



	private void Start()

	{

	}



	public void activeInstantCooking()

	{

		isInstantCook = true;

	}



	private void setTime()
	{
		if (isInstantCook)
		{
			timerOfMaker = 0f;
		}
		else
		{
			timerOfMaker = ItemsEconomy.instance.TIMER_OF_TANDOOR;
		}
	}

	public void startMaking()
	{
		// Without this guard another tap would start overlapping tweens and spawn an extra batch.
		if (!isWorking)
		{
			setTime();
			fruitMaking.SetActive(true);
			isWorking = true;
			Tutorial.instance.offTutorial();
			// The fill is reset to 0 because the previous cook left it at 1.
			timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
			timer.SetActive(true);
			// A short pop from scale 2.5 back to 2.
			timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(delegate
			{
				timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
			});
			// The timer fills from 0 to 1 over the cook time, then shrinks and hides.
			timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, timerOfMaker).OnComplete(delegate
			{
				timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate
				{
					timer.SetActive(false);
				});
			});
			if (isInstantCook)
			{
				SoundManager._instance.sparckleSound(0.3f);
			}
			// With a timerOfMaker of 5, items appear 5 seconds after the tap; with instant cooking
			// they appear on the next tween update.
			transform.DOScale(Vector3.one, timerOfMaker).OnComplete(delegate
			{
				isWorking = false;
				if (nanMakingCoroutine != null)
				{
					StopCoroutine(nanMakingCoroutine);
				}
				SoundManager._instance.ovenDoorOpenSound(0.3f);
				// Each clone starts at half scale and is handed to the manager, which decides
				// where it goes.
				for (int i = 0; i < fruitToMake; i++)
				{
					fruitSaladClone = Object.Instantiate(fruit, fruit.transform.position, Quaternion.identity);
					fruitSaladClone.transform.SetParent(transform);
					fruitSaladClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					fruitSaladClone.GetComponent<Image>().SetNativeSize();
					fruitSaladClone.SetActive(true);
					indianDishesHolderManager.placeNanOnPlace(fruitSaladClone);
				}
				fruitMaking.SetActive(false);
			});
		}
	}

	public void upgradeItem()
	{
		DoActiveItems();
		// Level 2 wins over level 1; for example, with only level 1 saved the maker uses sprite
		// index 1 and makes two items per cook.
		if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "2") == 1)
		{
			GetComponent<Image>().sprite = upgradeImage[2];
			fruitToMake = 3;
			fruit.GetComponent<FruitSalad>().upgradeItem();
		}
		else if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "1") == 1)
		{
			GetComponent<Image>().sprite = upgradeImage[1];
			fruitToMake = 2;
			fruit.GetComponent<FruitSalad>().upgradeItem();
		}
		else
		{
			GetComponent<Image>().sprite = upgradeImage[0];
			fruitToMake = 1;
			fruit.GetComponent<FruitSalad>().upgradeItem();
		}
		fruit.GetComponent<FruitSalad>().upgradeItem();
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (isClickable && !isWorking)
		{
			Tutorial.instance.offTutorial();
			SoundManager._instance.itemTapSound(0.3f);
			startMaking();
		}
	}

	public void DoActiveItems()
	{
		// Same name-keyed unlock rule as other items: visible if the flag is 1 or the item is
		// unlocked by default, with the particle effect shown only the first time.
		if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + base.name) == 1 || byDefaultUnlock)
		{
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

	private IEnumerator nanAnimation()
	{
		// Frame time is cook time divided by frame count; a 3 second cook with 6 frames shows each
		// frame for 0.5 seconds.
		float timerOfAnimation = timerOfMaker / (float)fruitAnimationImages.Length;
		int counter = 0;
		while (true)
		{
			fruitMaking.GetComponent<Image>().sprite = fruitAnimationImages[counter];
			counter++;
			// The loop breaks right after showing the last frame, so there is no wait after it.
			if (counter >= fruitAnimationImages.Length)
			{
				break;
			}
			yield return new WaitForSeconds(timerOfAnimation);
		}
	}
}
