/*
 * Plays the upgrade button animation while upgradeItemManager reports an available recommendation,
 * and otherwise deactivates this object and stops the animation.
 */
using UnityEngine;

public class ExclaimationAnimationHandler : MonoBehaviour {
	[Header ("Managers")]
	public UpgradeItemsManager upgradeItemManager;
	[Header ("Animation")]
	public Animation animationOfUpgradeButton;

	// Use this for initialization
	void Start () 
	{
		
	}

	public void shouldUpgradeButtonAnimate()
	{
		if (upgradeItemManager.isAnyRecomendationAvailabe ()) {
			animationOfUpgradeButton.Play ();
		} else {
			gameObject.SetActive (false);
			animationOfUpgradeButton.Stop ();

		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
