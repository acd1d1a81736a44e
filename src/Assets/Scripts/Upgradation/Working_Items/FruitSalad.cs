/*
 * A served item made by FruitSaladMaker and held by a FruitHolder. Clicking it, or auto serve,
 * sends it to the game manager with the nan product id and price. Its sprite follows the saved
 * tandoor upgrade level, with level 2 checked first. After serving, onServingAction frees the
 * holder and either destroys the object or, under auto serve, only deactivates it.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;



public class FruitSalad : OrderServingScript

{

	public GameManager gameManager;



	[Header("Scripts")]



	public FruitHolder fruitHolder;



	public FruitSaladMaker fruitCutter;



	public Sprite[] upgradedImage;



	[Header("Other Variables")]



	public int priceOfItem;



	public int unlockNumber;



	private void Start()

	{

	}



	public void upgradeItem()

	{

		if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "2") == 1)

		{

			GetComponent<Image>().sprite = upgradedImage[2];

		}

		else if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "1") == 1)

		{

			GetComponent<Image>().sprite = upgradedImage[1];

		}

		else

		{

			GetComponent<Image>().sprite = upgradedImage[0];

		}

	}



	public override void OnPointerClick(PointerEventData eventData)

	{

		// Items not yet placed in a holder ignore clicks, since fruitHolder is set by
		// FruitHolder.placeNanOnPosition.
		if (fruitHolder != null && isClickable)

		{

			if (PlayerPrefs.GetInt(GameConstants.nanClickedToturial) == 1)

			{

				Tutorial.instance.offTutorial();

			}

			// The id and price are set right before the hand-over, so the game manager reads the
			// current economy values.
			idOfProduct = ProductsGame.instance.nan_ID();

			PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_NAN;

			gameManager.clickedOnItemForServing(gameObject);

		}

	}



	public void serveNanAuto()

	{

		if (fruitHolder != null && isAutoServeOn)

		{

			idOfProduct = ProductsGame.instance.nan_ID();

			PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_NAN;

			gameManager.clickedOnItemForServing(gameObject);

		}

	}



	public override void autoServePowerUpisActive()

	{

		base.autoServePowerUpisActive();

	}



	public override void onServingAction()

	{

		// The holder is freed first so a new item can be placed while this one is removed.
		fruitHolder.isFree = true;

		fruitHolder.nanOnPlace = null;

		if (!isAutoServeOn)

		{

			Object.Destroy(gameObject);

		}

		else

		{

			gameObject.SetActive(false);

		}

	}



	private void deleteObject()

	{

		Object.Destroy(gameObject);

	}

}
