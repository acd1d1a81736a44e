using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a world's key requirement and number. It has no behaviour of its own.
/// </summary>
public class NewWorld : MonoBehaviour
{
	public int needKeys;
	public int worldNumber;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

}
