/*
 * Base for tappable items with price, id, name and unlock settings; its click handler is empty and
 * virtual, for subclasses to override.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TappingItems : MonoBehaviour,IPointerClickHandler
{
	[Header ("Other Variables")]
	public int priceOfItem;
	public string idOfItem;
	public string nameOfItem;
	public bool isClickable;
	public bool byDefaultUnlock;
	public GameObject unlockParticles;


	void Start ()
	{

	}

	public virtual void OnPointerClick (PointerEventData eventData)
	{
		
	}

}
