/*
 * Passes calls on to every Vegitables entry, so upgrades, instant cooking, auto-serving and touch
 * locking apply to the whole set at once. Taps on a vegetable are forwarded to GameManager.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using ConsoliDLL;

public class VegitableManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Scripts")]
    public Vegitables[] vegitables;

    public void clickeOnVegitable(GameObject vegi)
    {
        gameManager.clickeOnVegitable(vegi);
    }
    public void upgradeVegitable()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].upgradeItem();
        }
    }

    public void activeInstantCooking()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].activeInstantCooking();
        }
    }
    public void adAdOn1InPlateAuto()
    {

        for (int i = 0; i < vegitables.Length; i++)
        {
            // Only vegetables carrying an AdOn1 component are auto-served; the rest of the array
            // is skipped.
            if (vegitables[i].GetComponent<AdOn1>() != null)
            {

                vegitables[i].autoServe();
            }
        }
    }
    public void adAdOn4InPlateAuto()
    {

        for (int i = 0; i < vegitables.Length; i++)
        {
            // Picks the vegetables carrying an AdOn2 component and auto-serves only those.
            if (vegitables[i].GetComponent<AdOn2>() != null)
            {

                vegitables[i].autoServe();
            }
        }
    }
    public void disableTouch()
    {
        // Each entry turns off its own touch handling, and enableTouch turns it back on the same
        // way.
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].disableTouch();
        }
    }
    public void enableTouch()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].enableTouch();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
     
    }

   void Update()
{

	}
}
