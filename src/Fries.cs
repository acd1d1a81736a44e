/*
 * Handles a cooked fries item that can be served once it sits in a FriesHolder. A click copies the
 * current global fries price into PRICE_OF_SERVING_ITEM and hands the object to gameManager, and
 * onServingAction frees the holder and destroys the item. Start and upgradeItem set ItemsEconomy's
 * fries price from PlayerPrefs unlock flags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class Fries : OrderServingScript
{
	[Header ("Manager")]
	public GameManager gameManager;

	[Header ("Scripts")]
	public FriesHolder friesHolder;
	public Fryer fryer;

	[Header ("Other Variables")]
	public int priceOfItem;
	public int unlockNumber;
	public Sprite[] upgradedImage;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + GameConstants.coinsUpgraded, 0) == 1) {
			ItemsEconomy.instance.PRICE_OF_FRIES = 15;
		}
	}

	public void upgradeItem()
	{
		// The checks run in order, so the highest unlocked level wins; with Soup1 and Soup3 set,
		// the third sprite and price 12 remain.
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup1", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradedImage [0];
			ItemsEconomy.instance.PRICE_OF_FRIES = 8;
		}
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup2", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradedImage [1];
			ItemsEconomy.instance.PRICE_OF_FRIES = 10;
		}
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup3", 0) == 1) {
			transform.GetComponent<Image> ().sprite = upgradedImage [2];
			ItemsEconomy.instance.PRICE_OF_FRIES = 12;
		}
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		// Fries not yet placed in a holder ignore clicks.
		if (friesHolder != null) {
			if (PlayerPrefs.GetInt (GameConstants.friesClickedToturial, 0) == 1) {
				Tutorial.instance.offTutorial ();
			}
			PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_FRIES;
			gameManager.clickedOnItemForServing (gameObject);
		}

	}

	public override void onServingAction()
	{
		friesHolder.isFree = true;
		Destroy (gameObject);
	}
}
