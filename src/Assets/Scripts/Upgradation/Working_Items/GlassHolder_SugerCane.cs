/*
 * Holds one glass in a slot. Placing a glass marks the slot taken, links the glass back to this
 * holder and parents the glass here. It then tweens the glass to movePosition and on to the slot,
 * asking it to auto serve as the second move starts. upgradeItem frees and unlocks the slot once
 * its numbered glass unlock flag is saved as 1.
 */
using DG.Tweening;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;



public class GlassHolder_SugerCane : MonoBehaviour

{

	[Header("Managers")]

	public IndianDishesHolderManager indianDishesHolderManager;

	[Header("Posiitons")]

	public Transform movePosition;

	public GameObject glassOnPosition;

	[Header("Other Variables")]

	public bool isFree;

	public bool isLocked;

	public int unlockedNumber;

	public float timeToReach;

	private void Start()

	{

	}

	public void upgradeItem()

	{

		if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + unlockedNumber) == 1)

		{

			isLocked = false;

			isFree = true;

		}

	}

	public void placeGlassOnPosition(GameObject glass)

	{

		isFree = false;

		glassOnPosition = glass;

		glassOnPosition.GetComponent<SugerCan_JuiceGlass>().glassHolder = this;

		glassOnPosition.transform.DOScale(Vector3.one, 0.5f);

		// Parenting happens before the moves, so the world-space tweens carry the glass while it
		// is already under this holder.
		glassOnPosition.transform.SetParent(transform);

		if (glassOnPosition.transform != null)

		{

			glassOnPosition.transform.DOMove(movePosition.position, 0.2f).OnComplete(delegate

			{

				// serveItemAuto runs without waiting for this move to finish, so a glass can be
				// served while still travelling.
				glassOnPosition.transform.DOMove(transform.position, timeToReach);

				serveItemAuto();

			});

		}

	}

	public void serveItemAuto()

	{

		if (glassOnPosition != null)

		{

			glassOnPosition.GetComponent<SugerCan_JuiceGlass>().serveJuiceAuto();

		}

	}

	public void autoServePowerUpisActive()

	{

		if (glassOnPosition != null)

		{

			glassOnPosition.GetComponent<SugerCan_JuiceGlass>().autoServePowerUpisActive();

		}

	}

}
