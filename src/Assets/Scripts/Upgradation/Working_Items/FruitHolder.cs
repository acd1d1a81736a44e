/*
 * Holds one finished item in a slot. placeNanOnPosition tweens the item first to movePosition and
 * then onto the slot, and after that asks it to serve itself. isFree and nanOnPlace track whether
 * the slot is taken; FruitSalad.onServingAction clears both when the item leaves. upgradeItem
 * unlocks the slot once its numbered tandoor upgrade flag is saved as 1.
 */
using DG.Tweening;






using UnityEngine;



using UnityEngine.EventSystems;



using UnityEngine.UI;



public class FruitHolder : MonoBehaviour



{



	[Header("Managers")]



	public IndianDishesHolderManager indianDishesHolderManager;



	[Header("Posiitons")]



	public Transform movePosition;



	public GameObject nanOnPlace;



	[Header("Other Variables")]



	public bool isFree;



	public bool isLocked;



	public int unlockedNumber;



	public float scaleOfItem;



	public float timeToReach;



	private void Start()

	{

	}



	public void upgradeItem()

	{

		// For example, with unlockedNumber 2 the key is upgradeTandoor plus "2"; a flag other than
		// 1 leaves isLocked and isFree unchanged.
		if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + unlockedNumber.ToString()) == 1)

		{

			isLocked = false;

			isFree = true;

		}

	}



	public void placeNanOnPosition(GameObject nan)

	{

		Tutorial.instance.sendIDForTutorial("D1_2_Click");

		isFree = false;

		nanOnPlace = nan;

		// This back-reference lets the FruitSalad free this slot when it is served.
		nanOnPlace.GetComponent<FruitSalad>().fruitHolder = this;

		nanOnPlace.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

		nanOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);

		SoundManager._instance.cakeOrPiePlaceSound(0.3f);

		if (nanOnPlace.transform != null)

		{

			nanOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(delegate

			{

				nanOnPlace.transform.DOMove(transform.position, timeToReach).OnComplete(delegate

				{

					// Parenting and clickability are set only after both moves finish, so the item
					// becomes clickable only once it rests on the slot.
					if (nanOnPlace.transform != null)

					{

						nanOnPlace.GetComponent<Image>().raycastTarget = true;

						nanOnPlace.transform.SetParent(transform);

						nanOnPlace.transform.localScale = Vector3.one;

						serveItemAuto();

					}

				});

			});

		}

	}



	public void serveItemAuto()

	{

		if (nanOnPlace != null)

		{

			nanOnPlace.GetComponent<FruitSalad>().serveNanAuto();

		}

	}



	public void autoServePowerUpisActive()

	{

		if (nanOnPlace != null)

		{

			nanOnPlace.GetComponent<FruitSalad>().autoServePowerUpisActive();

		}

	}

}
