/*
 * Manages a dosa serving plate: a cooked main item is placed on it, add-ons may follow, and each
 * addition re-scores the order into a product id and a running price. The plate leaves by a tap,
 * which hands it to plateManager, or by a double tap or a 20-second timeout, both of which tween
 * it into the trash. onServingAction then clears all state and destroys the placed items so the
 * plate can be reused. isMainItemPlaced gates tapping and both add-on checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class DosaPlate : Plate
{

	[Header("OTher Variables")]
	public bool isAdOn1Added;
	/// <summary>
	/// Set only by a tap; WentToTrash checks it so a plate already handed off is not trashed.
	/// </summary>
	bool isServed;
	// Use this for initialization
	void Start()
	{

	}

	public override void upgradeItems()
	{
		if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + unlockedNumber, 0) == 1)
		{
			isLocked = false;
			// Unlocking turns on the plate's parent object as well as hiding the lock.
			transform.parent.gameObject.SetActive(true);
			lockOfPlate.SetActive(false);
		}
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (isMainItemPlaced && isClickable)
		{
			if (PlayerPrefs.GetInt(GameConstants.dosaPlateToturial, 0) == 1)
			{
				Tutorial.instance.offTutorial();
			}
			plateManager.clickedOnPlate(gameObject);
			isServed = true;
		}
	}
	public override void placeItem(GameObject item)
	{
		SoundManager._instance.itemTapSound(0.3f);
		Tutorial.instance.sendIDForTutorial("A1_1");
		orderNames.Add(nameOfItem);
		isMainItemPlaced = true;
		item.transform.position = positionOfItems.position;
		// The child holds the plated sprite, so it is positioned, given plateCookingItemImage and
		// resized apart from the item itself.
		item.transform.GetChild(0).position = positionOfItems.position;
		item.GetComponent<Image>().raycastTarget = false;
		item.transform.GetChild(0).GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;
		// Frees the stove the item came from before the item is reparented onto the plate.
		item.GetComponent<CookingItem>().doFreeStove();
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
		scalePlate(item);
		// The timeout counts from this placement and is not stopped when add-ons arrive.
		StartCoroutine(WentToTrash());
	}

	void scalePlate(GameObject itemForName)
	{
		SoundManager._instance.placePlateSound(0.3f);
		orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);
		parentOfItems.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.1f).OnComplete(() =>
		{
			parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(() =>
			{
				parentOfItems.DOScale(new Vector3(1f, 1.2f, 1), 0.05f).OnComplete(() =>
				{
					parentOfItems.DOScale(new Vector3(1f, 1, 1), 0.05f).OnComplete(() =>
					{
						parentOfItems.DOScale(new Vector3(1, 1.1f, 1), 0.02f).OnComplete(() =>
						{
							parentOfItems.DOScale(Vector3.one, 0.02f);
						});
					});
				});
			});
		});

		// The combo id is recomputed from every name added so far, and the price grows by each
		// added item's priceOfItem, so both reflect all items on the plate.
		idOfProduct = ProductsGame.instance.dosaComboId(orderNames);
		priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;
		PRICE_OF_SERVING_ITEM = priceOfItems;
		serveAutoItem();
	}

	public bool canAdOnAdded()
	{
		// An add-on 1 is allowed only once per plate, after the main item and before the plate is
		// sent to a customer.
		return !isAdOn1Added && isMainItemPlaced && !isSentToCustomer ? true : false;
	}


	public bool canAd_AdOnOf1()
	{
		return isMainItemPlaced && !isAdOn3Added && !isSentToCustomer ? true : false;
	}

	public void adAdOn1(GameObject adOn1)
	{
		isAdOn1Added = true;
		commonThings(adOn1);
		
	}
	public void adAdOn3(GameObject adOn3)
	{
		isAdOn3Added = true;
		commonThings(adOn3);
		
	}
	void commonThings(GameObject item)
	{
		SoundManager._instance.itemTapSound(0.3f);
		item.transform.position = positionOfItems.position;
		item.transform.SetParent(parentOfItems);
		item.transform.localScale = Vector3.one;
		// AdOn1_2 children are moved to the end of the sibling list, so they draw above items
		// added later.
		for (int i = 0; i < parentOfItems.transform.childCount; i++)
		{
			if (parentOfItems.transform.GetChild(i).GetComponent<AdOn1_2>() != null)
			{
				parentOfItems.transform.GetChild(i).SetAsLastSibling();
			}
		}

		scalePlate(item);
	}
	public override void increaseDoubleTapCounter()
	{
		doubleTap++;
		// Two taps within 0.5 s trash the plate. Each tap restarts the 0.5 s reset coroutine, so
		// tap 1 sets the count to 1 and a tap 0.3 s later reaches 2.
		if (doubleTap >= 2)
		{
			SoundManager._instance.trashSound(0.3f);
			transform.GetComponent<Image>().raycastTarget = false;
			transform.DOMove(trash.position, 0.3f, false).OnComplete(() =>
			{
				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				onServingAction();
				doubleTap = 0;

			});
		}
		stopDoubleTapCoroutine();
		// The reset coroutine is started only while the plate is active.
		if (transform.gameObject.activeSelf)
		{
			doubleTapCoroutine = StartCoroutine(startDoubleTapCoroutine());
		}
	}

	public override void stopDoubleTapCoroutine()
	{
		if (doubleTapCoroutine != null)
		{
			StopCoroutine(doubleTapCoroutine);
		}
	}
	IEnumerator startDoubleTapCoroutine()
	{
		yield return new WaitForSeconds(0.5f);
		doubleTap = 0;
	}

	public override void onServingAction()
	{
		if (doubleTapCoroutine != null)
		{
			stopDoubleTapCoroutine();
		}
		priceOfItems = 0;
		transform.gameObject.SetActive(false);
		transform.position = originalPosition.position;
		isAdOn1Added = false;
		isAdOn3Added = false;
		isMainItemPlaced = false;
		orderNames.Clear();
		isSentToCustomer = false;
		isServed = false;
		// Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
		// and every placed item is removed.
		for (int i = 0; i < parentOfItems.childCount; i++)
		{
			Destroy(parentOfItems.GetChild(i).gameObject);
		}
		// The plate is hidden and moved back; the tween's completion then shows it again and
		// restores raycasts.
		transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
		{
			transform.gameObject.SetActive(true);
			transform.GetComponent<Image>().raycastTarget = true;
		});
	}

	public override void serveAutoItem()
	{
		base.serveAutoItem();
	}

	IEnumerator WentToTrash()
	{
		// Fires 20 seconds after placement; if no tap has served the plate by then, it is trashed
		// the same way as on a double tap.
		yield return new WaitForSeconds(20);
		if (!isServed)
		{
			SoundManager._instance.trashSound(0.3f);
			transform.GetComponent<Image>().raycastTarget = false;
			transform.DOMove(trash.position, 0.3f, false).OnComplete(() =>
			{
				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
				onServingAction();
				doubleTap = 0;

			});
		}
	}

}
