/*
 * Routes a tapped raw food item to the first free, unlocked stove that cooks its kind, and applies
 * power-ups and upgrades to all stoves at once. placeItemOnStove picks a branch by which food
 * component the item carries, scans that kind's stove array in index order and hands the item over
 * through getItem; an item that finds no stove is destroyed. The power-up and upgrade methods walk
 * the stove arrays and set a flag or call a method on each entry, while burn reports are passed on
 * to the game manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoveManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Scripts")]
    public PattyStove[] pattyStove;
    public FishStove[] fishStove;
    public ShashlikStove[] shashlikStove;
    public Chinies_Rice_Stove[] chinies_Rice_Stove;

    public BhajiStove[] bhajiStoves;
    public PooriStove[] pooriStoves;
    public DosaStove[] dosaStoves ;
    public PrathaStove[] prathaStoves;
    public KababStove[] kababStoves;
    public JalaibiStove[] jalaibiStoves;
    
    /// <summary>
    /// The first food component found selects one array, tested in the order Fish, Patty,
    /// ChiniesRice, Shashlik, Bhaji, Poori, Dosa, Pratha, Kabab, Jalaibi, so an item carrying two
    /// of these only ever goes to the earlier kind. Within that array a stove takes the item only
    /// if it is free and not locked, and the item's CookingItem is neither cooked nor burnt.
    /// Example: fish stoves [busy, locked, free] put the fish on index 2.
    /// </summary>
    public void placeItemOnStove(GameObject item)
    {
        if(item.GetComponent<Fish>()!= null)
        {
            for (int i = 0; i < fishStove.Length; i++)
            {
                // The cooked and burnt checks sit inside the loop, so a cooked or burnt item
                // matches no stove and ends up destroyed below.
                if (fishStove[i].isFree && !fishStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked  && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);
                    fishStove[i].getItem(item);
                    // Returning here is what keeps the item alive; leaving the loop without a
                    // match falls through to the Destroy call at the end.
                    return;
                }
            }
        }else if(item.GetComponent<Patty>() != null)
        {
            for (int i = 0; i < pattyStove.Length; i++)
            {
                if (pattyStove[i].isFree && !pattyStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    pattyStove[i].getItem(item);
                    return;
                }
            }
        }else if(item.GetComponent<ChiniesRice>() != null)
        {
            for (int i = 0; i < chinies_Rice_Stove.Length; i++)
            {
                if (chinies_Rice_Stove[i].isFree && !chinies_Rice_Stove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    chinies_Rice_Stove[i].getItem(item);
                    return;
                }
            }
        }

        else if(item.GetComponent<Shashlik>() != null)
        {
            for (int i = 0; i < shashlikStove.Length; i++)
            {
                if (shashlikStove[i].isFree && !shashlikStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    shashlikStove[i].getItem(item);
                    return;
                }
            }
        }
       
        else if (item.GetComponent<Bhaji>() != null)
        {
            for (int i = 0; i < bhajiStoves.Length; i++)
            {
                if (bhajiStoves[i].isFree && !bhajiStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    bhajiStoves[i].getItem(item);
                    return;
                }
            }
        }else if(item.GetComponent<Poori>() != null)
        {
            for (int i = 0; i < pooriStoves.Length; i++)
            {
                if (pooriStoves[i].isFree && !pooriStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    pooriStoves[i].getItem(item);
                    return;
                }
            }
        }else if (item.GetComponent<Dosa>() != null)
        {
            for (int i = 0; i < dosaStoves.Length; i++)
            {
                if (dosaStoves[i].isFree && !dosaStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    dosaStoves[i].getItem(item);
                    return;
                }
            }
        }else if(item.GetComponent<Pratha>() != null)
        {
            for (int i = 0; i < prathaStoves.Length; i++)
            {
                if (prathaStoves[i].isFree && !prathaStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    prathaStoves[i].getItem(item);
                    return;
                }
            }
        }else if(item.GetComponent<Kabab>() != null)
        {
            for (int i = 0; i < kababStoves.Length; i++)
            {
                if (kababStoves[i].isFree && !kababStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    kababStoves[i].getItem(item);
                    return;
                }
            }
        }else if(item.GetComponent<Jalaibi>()  != null)
        {
            for (int i = 0; i < jalaibiStoves.Length; i++)
            {
                if (jalaibiStoves[i].isFree && !jalaibiStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(.3f);

                    jalaibiStoves[i].getItem(item);
                    return;
                }
            }
        }
        // Reached in three cases: no stove of the item's kind accepted it, every stove of that
        // kind is busy or locked, or the item has none of the listed food components. In each case
        // the tapped object is removed rather than left in the scene.
        Destroy(item);
    }
    
    /// <summary>
    /// Turns on isAutoOn for every stove in all ten arrays; nothing here turns it off again, so the
    /// flag stays set unless other code clears it.
    /// </summary>
    public void saveBurntPowerUp()
    {
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].isAutoOn = true;
        }
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].isAutoOn = true;
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].isAutoOn = true;
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].isAutoOn = true;
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].isAutoOn = true;
        }
    }

    /// <summary>
    /// Sets isInstantCook on every stove in all ten arrays; like saveBurntPowerUp it only ever sets
    /// the flag to true and never resets it.
    /// </summary>
    public void activeInstantCooking()
    {
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].isInstantCook= true;
        }
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].isInstantCook = true;
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].isInstantCook = true;
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].isInstantCook= true;
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].isInstantCook = true;
        } 
    }

    /// <summary>
    /// Calls upgradeItems once on each stove of every kind; a second call invokes upgradeItems on
    /// each stove again, as nothing here records that an upgrade already ran.
    /// </summary>
    public void upgradeStoves()
    {
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].upgradeItems();
        }
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].upgradeItems();
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].upgradeItems();
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].upgradeItems();
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].upgradeItems();
        }
        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].upgradeItems();
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].upgradeItems();
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].upgradeItems();
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].upgradeItems();
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].upgradeItems();
        }
    }

    /// <summary>
    /// Passes the burn report's number straight to GameManager.setSideTargetStatus; this class does
    /// not interpret the value.
    /// </summary>
    public void itemIsBurnt(int number)
    {
        gameManager.setSideTargetStatus(number);
    }

    /// <summary>
    /// Asks only the fish and patty stoves to free themselves through their own doFreeStoves;
    /// stoves of the other eight kinds are left as they are.
    /// </summary>
    public void doFreeStoves()
    {
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].doFreeStoves();
        }
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].doFreeStoves();
        }
       
    }

    void Start()
    {
    }

}
