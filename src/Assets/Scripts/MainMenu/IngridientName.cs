/*
 * Holds an ingredient name string on a game object, editable in the Inspector.
 */
using UnityEngine;

public class IngridientName : MonoBehaviour {

	public string ingridientName;
}
