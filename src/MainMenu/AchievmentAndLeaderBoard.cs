/*
 * Holds only a static instance field, which nothing here assigns.
 */
using UnityEngine;

public class AchievmentAndLeaderBoard : MonoBehaviour
{
	public static AchievmentAndLeaderBoard instance;

}
