/*
 * Loads the "Main Menu" scene as soon as this component starts, using the static loadScene helper.
 */
using UnityEngine;

public class InitializeEverything : MonoBehaviour {
	public GameObject assetBundleBg;
	public AssetsLoadingScript assetLoadingScript;

	public static void loadScene()
	{
	Application.LoadLevel("Main Menu");
	}

	// Use this for initialization
	void Start () {
		loadScene ();
	}

}
