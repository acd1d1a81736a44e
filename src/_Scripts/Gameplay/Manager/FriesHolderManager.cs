/*
 * Places fries on the first free, unlocked holder, destroys them if none is available, and
 * upgrades every holder on request.
 */
using UnityEngine;

public class FriesHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public FriesHolder[] friesHolders;

    /// <summary>
    /// Holders are checked in array order, so lower indexes fill first.
    /// </summary>
    public void placeFriesOnTable(GameObject fries)
    {
        for (int i = 0; i < friesHolders.Length; i++)
        {
            if(friesHolders[i].isFree && !friesHolders[i].isLocked)
            {
                friesHolders[i].placeFriesOnPosition(fries);
                return;
            }
        }
        Destroy(fries);
    }

    public void upgradeFriesHolder()
    {
        for (int i = 0; i < friesHolders.Length; i++)
        {
            friesHolders[i].upgradeItem();
        }
    }
}
