/*
 * Acts as a slot holding one fries item. placeFriesOnPosition marks it occupied, links the fries
 * back to it and tweens the fries in, and Fries.onServingAction marks it free again. upgradeItem
 * unlocks it once the flag for its unlockedNumber is set.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class FriesHolder : MonoBehaviour {
	[Header ("Managers")]
	public FriesHolderManager friesHolderManager;
	
	[Header ("Posiitons")]
	public Transform movePosition;


	[Header ("Other Variables")]
	public bool isFree;
	public bool isLocked;
	public int unlockedNumber;
	public float scaleOfItem;
	public float timeToReach;
	// Use this for initialization
	void Start () {
	}

	public void upgradeItem()
	{
		if (PlayerPrefs.GetInt (GameConstants.unlockFriesPackets + "Soup" + unlockedNumber.ToString(), 0) == 1) {
			isLocked = false;
		} 
	}

	public void placeFriesOnPosition(GameObject fries)
	{
		isFree = false;
		fries.GetComponent<Fries> ().friesHolder = this;
		fries.transform.DOScale (new Vector3 (scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
		// Moves the fries to movePosition first, then to the slot, and parents them only after
		// they arrive.
		fries.transform.DOMove (movePosition.position, 0.2f).OnComplete (delegate {
			fries.transform.DOMove(gameObject.transform.position, timeToReach).OnComplete(delegate{
				fries.transform.SetParent(gameObject.transform);
			});
		});
	}
}
