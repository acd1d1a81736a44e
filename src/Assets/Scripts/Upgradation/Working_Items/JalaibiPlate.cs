/*
 * A serving plate for jalaibi combos. placeItem puts the cooked main item on it, and adAdOn1 and
 * adAdOn3 add extras. Each addition runs scalePlate, which plays a squash animation, adds the
 * item's price to the running total and recomputes the product id from orderNames. Clicking a
 * plate that holds a main item hands it to the plate manager, and two taps within 0.5 seconds send
 * it to the trash. onServingAction resets flags, totals and children so the plate can be reused.
 */
using DG.Tweening;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;



public class JalaibiPlate : Plate

{

	[Header("OTher Variables")]

	public bool isAdOn1Added;

	private bool isServed;

	private void Start()

	{

	}

	public override void upgradeItems()

	{

		if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiPlates + unlockedNumber) == 1)

		{

			isLocked = false;

			// The parent is activated too, since the plate stays hidden while its parent is
			// inactive.
			transform.parent.gameObject.SetActive(true);

			lockOfPlate.SetActive(false);

		}

	}

	public override void OnPointerClick(PointerEventData eventData)

	{

		if (isMainItemPlaced && isClickable)

		{

			if (PlayerPrefs.GetInt(GameConstants.jalaibiToturial) == 1)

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

		Tutorial.instance.sendIDForTutorial("A1_2");

		// This adds the plate's nameOfItem and scalePlate adds the item's name, so a main item
		// puts two entries into orderNames.
		orderNames.Add(nameOfItem);

		isMainItemPlaced = true;

		item.transform.position = positionOfItems.position;

		// Child 0 of the item is moved too, so the item needs at least one child.
		item.transform.GetChild(0).position = positionOfItems.position;

		item.GetComponent<Image>().raycastTarget = false;

		item.GetComponent<Image>().sprite = item.GetComponent<CookingItem>().plateCookingItemImage;

		item.GetComponent<Image>().SetNativeSize();

		item.transform.SetParent(parentOfItems);

		// Sibling index 1 puts the main item right after the first child of parentOfItems, below
		// later additions.
		item.transform.SetSiblingIndex(1);

		item.transform.localScale = Vector3.one;

		item.transform.GetChild(0).GetComponent<Image>().SetNativeSize();

		scalePlate(item);

	}

	private void scalePlate(GameObject itemForName)

	{

		SoundManager._instance.placePlateSound(0.3f);

		// The added item must carry a TappingItems component for its name and price.
		orderNames.Add(itemForName.GetComponent<TappingItems>().nameOfItem);

		parentOfItems.DOScale(new Vector3(1.3f, 0.8f, 1f), 0.1f).OnComplete(delegate

		{

			parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.1f).OnComplete(delegate

			{

				parentOfItems.DOScale(new Vector3(1f, 1.2f, 1f), 0.05f).OnComplete(delegate

				{

					parentOfItems.DOScale(new Vector3(1f, 1f, 1f), 0.05f).OnComplete(delegate

					{

						parentOfItems.DOScale(new Vector3(1f, 1.1f, 1f), 0.02f).OnComplete(delegate

						{

							parentOfItems.DOScale(Vector3.one, 0.02f);

						});

					});

				});

			});

		});

		// Example: a main item priced 10 and then an add-on priced 5 give priceOfItems 15, which
		// becomes PRICE_OF_SERVING_ITEM.
		priceOfItems += itemForName.GetComponent<TappingItems>().priceOfItem;

		PRICE_OF_SERVING_ITEM = priceOfItems;

		idOfProduct = ProductsGame.instance.jalaibiComboId(orderNames);

		serveAutoItem();

	}

	private IEnumerator serveAutoPowerUpWait()

	{

		yield return new WaitForSeconds(1f);

		plateManager.clickedOnPlate(gameObject);

	}

	public bool canAdOnAdded()

	{

		// Add-ons are allowed only while a main item is on the plate and it has not been sent to a
		// customer.
		return (!isAdOn1Added && isMainItemPlaced && !isSentToCustomer) ? true : false;

	}

	public bool canAd_AdOnOf3()

	{

		return (isMainItemPlaced && !isAdOn3Added && !isSentToCustomer) ? true : false;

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

	private void commonThings(GameObject item)

	{

		SoundManager._instance.itemTapSound(0.3f);

		item.transform.position = positionOfItems.position;

		item.transform.SetParent(parentOfItems);

		item.transform.localScale = Vector3.one;

		// AdOn3 children are moved to the end so they draw on top of items added later.
		for (int i = 0; i < parentOfItems.transform.childCount; i++)

		{

			if (parentOfItems.transform.GetChild(i).GetComponent<AdOn3>() != null)

			{

				parentOfItems.transform.GetChild(i).SetAsLastSibling();

			}

		}

		scalePlate(item);

	}

	public override void autoServePowerUpisActive()

	{

		base.autoServePowerUpisActive();

	}

	public override void increaseDoubleTapCounter()

	{

		// Each tap raises the count and restarts a 0.5 second window that resets it, so two taps
		// within that window send the plate to the trash.
		doubleTap++;

		if (doubleTap >= 2)

		{

			SoundManager._instance.trashSound(0.3f);

			transform.GetComponent<Image>().raycastTarget = false;

			transform.DOMove(trash.position, 0.3f).OnComplete(delegate

			{

				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);

				onServingAction();

				doubleTap = 0;

			});

		}

		stopDoubleTapCoroutine();

		// Coroutines cannot start on an inactive object, hence this check.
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

	private IEnumerator startDoubleTapCoroutine()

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

		// The plate is hidden and moved home, then shown again after a 0.3 second scale tween,
		// which delays when it takes clicks again.
		transform.gameObject.SetActive(false);

		transform.position = originalPosition.position;

		isAdOn1Added = false;

		isAdOn3Added = false;

		isMainItemPlaced = false;

		isSentToCustomer = false;

		orderNames.Clear();

		// Destroy takes effect at the end of the frame, so childCount stays the same during the
		// loop and every child is reached.
		for (int i = 0; i < parentOfItems.childCount; i++)

		{

			Object.Destroy(parentOfItems.GetChild(i).gameObject);

		}

		transform.DOScale(Vector3.one, 0.3f).OnComplete(delegate

		{

			transform.gameObject.SetActive(true);

			transform.GetComponent<Image>().raycastTarget = true;

		});

	}

	public override void doFreePlates()

	{

		// The plate's own state is reset before the base class frees it.
		onServingAction();

		base.doFreePlates();

	}

	public override void serveAutoItem()

	{

		base.serveAutoItem();

	}

	private IEnumerator WentToTrash()

	{

		// After 20 seconds a plate that was never clicked goes to the trash by the same path as a
		// double tap.
		yield return new WaitForSeconds(20f);

		if (!isServed)

		{

			SoundManager._instance.trashSound(0.3f);

			transform.GetComponent<Image>().raycastTarget = false;

			transform.DOMove(trash.position, 0.3f).OnComplete(delegate

			{

				plateManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);

				onServingAction();

				doubleTap = 0;

			});

		}

	}

}
