/*
 * Two one-line helpers: one plays the level-button appear sound, the other sets the attached
 * Animator's customer state back to normal.
 */
using UnityEngine;

public class MISCL : MonoBehaviour
{
		public void ButtonPopSound ()
		{
				SoundManager._instance.levelButtonAppearSound (0.3f);
		}


		public void changeConditionOfCustomerToNormal ()
		{
				GetComponent<Animator> ().SetInteger (GameConstants.customerState,GameConstants.normalAnimCustomer);
		}
}
