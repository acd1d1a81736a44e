/*
 * Forwards sauce taps to GameManager and applies instant cooking, upgrades, touch toggling and
 * auto-serve across every Sauce in the sauces array.
 */
using UnityEngine;
using DG.Tweening;

public class SauceManager : MonoBehaviour {

	[Header("Managers")]
	public GameManager gameManager;

	[Header("Scripts")]
	public Sauce[] sauces;
	void Start () {
	}

	public void instantCookPowerUp()
	{
		for(int i = 0; i < sauces.Length; i++){
			sauces [i].activeInstantCooking ();
		}
	}

	public void clickOnSauce(GameObject sauce)
	{
		gameManager.clickeOnSauce (sauce);
	}

	public void upgradeSauce()
	{
		for(int i = 0; i < sauces.Length; i++){
			sauces [i].upgradeItem ();
		}
	}

	public void adAdOn3InPlateAuto()
	{
		for(int i = 0; i < sauces.Length; i++){
			// Only sauces that carry an AdOn3 component auto-serve here.
			if (sauces [i].GetComponent<AdOn3> () != null) {
				sauces [i].autoServe ();
			}
		}
	}

	public void adAdOn2InPlateAuto()
	{
		for(int i = 0; i < sauces.Length; i++){
			// The same filter as above, but for sauces carrying AdOn4.
			if (sauces [i].GetComponent<AdOn4> () != null) {
				sauces [i].autoServe ();
			}
		}
	}

	public void disableTouch(){
		for(int i = 0; i < sauces.Length; i++){
			sauces [i].disableTouch ();
		}
	}

	public void enableTouch(){
		for(int i = 0; i < sauces.Length; i++){
			sauces [i].enableTouch ();
		}
	}
}
