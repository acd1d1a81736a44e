/*
 * Holds the sweet stations and fans calls out to them: taps are forwarded to the game manager,
 * while upgrades, automatic serving and touch locking are applied to each entry of the sweets
 * array in turn.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SweetManager : MonoBehaviour
{
	[Header("Managers")]
	public GameManager gameManager;

	[Header("Scripts")]
	public Sweets [] sweets;
	
    void Start()
    {
		
    }

    public void clickOnSweet (GameObject sauce)
    {
	gameManager.clickeOnSweet(sauce);
    }
    /// <summary>
    /// Logs once per sweet before upgrading it, so the console shows one line for each entry.
    /// </summary>
    public void upgradeItems()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            Debug.Log("Upgradeing");
            sweets[i].upgradeItem();
        }
    }
    /// <summary>
    /// Auto-serves only the sweets that carry an AdOn3 component; adAdOn2InPlateAuto below selects
    /// by AdOn4 instead.
    /// </summary>
    public void adAdOn3InPlateAuto()
    {
        // ad on from plate
        for (int i = 0; i < sweets.Length; i++)
        {
            if (sweets[i].GetComponent<AdOn3>() != null)
            {
                sweets[i].autoServe();
            }
        }
    }
    public void adAdOn2InPlateAuto()
    {
        // ad on from plate
        for (int i = 0; i < sweets.Length; i++)
        {
            if (sweets[i].GetComponent<AdOn4>() != null)
            {
                sweets[i].autoServe();
            }
        }
    }
    public void disableTouch()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            sweets[i].disableTouch();
        }
    }
    public void enableTouch()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            sweets[i].enableTouch();
        }
    }
}
