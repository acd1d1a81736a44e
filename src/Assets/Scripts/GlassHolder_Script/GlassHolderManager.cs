/*
 * Connects the drink glasses, soda glasses and soda glass holders to the GameManager. It sends
 * power-up, serve and upgrade calls to each array in turn. It places newly made soda glasses into
 * the first usable holder. It also drives the jug cycle: each finished fill triggers auto-serving
 * and then the next fill, until no glass is left to fill.
 */
using UnityEngine;

public class GlassHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public Glass[] glasses;
    public Glass_Soda[] glass_Sodas;
    public GlassHolder_Soda[] sodaGlassHolders;
           
    
    /// <summary>
    /// Holders are checked in array order, so the earliest holder that is both free and unlocked
    /// gets the glass; if none qualifies, the glass object is destroyed rather than left in the
    /// scene.
    /// </summary>
    public void placeSodaGlassOnTable(GameObject glass)
    {
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            if (sodaGlassHolders[i].isFree && !sodaGlassHolders[i].isLocked)
            {
                sodaGlassHolders[i].placeGlassOnPosition(glass);
                return;
            }
        }

        Destroy(glass);
    }
    /// <summary>
    /// Every element of the three arrays must be assigned, since no entry is null-checked before
    /// the call.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < glass_Sodas.Length; i++)
        {
            glass_Sodas[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            sodaGlassHolders[i].autoServePowerUpisActive();
        }
    }
    /// <summary>
    /// Jug glasses are served before the soda holders are asked to serve theirs.
    /// </summary>
    public void serveReadyItems()
    {
        serveAutoGlassOfJug();
        Debug.Log("Hello");
      
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            Debug.Log("Hello in loop");
            sodaGlassHolders[i].serveReadyItems();
        }
    }

    public void clickedOnItemForServing(GameObject glass)
    {
        gameManager.clickedOnItemForServing(glass);
    }
    public void fillGlass(GameObject glass)
    {
        gameManager.jugFillGlass(glass);
    }
    
    /// <summary>
    /// Runs after a jug fill finishes. Ready glasses are served first, and then the first glass
    /// that is neither filled nor locked is sent to GameManager for filling. Example: glasses
    /// [filled, locked, empty] sends index 2. On the next call, with none left, the jug is returned
    /// to its original place.
    /// </summary>
    public void glassFilled()
    {
        serveAutoGlassOfJug();
        for (int i = 0; i < glasses.Length; i++)
        {
            if(!glasses[i].isFilled && !glasses[i].isLocked)
            {
                fillGlass(glasses[i].gameObject);
                return;

            }
        }
        gameManager.placeJugOnOriginalPlace();
    }
    /// <summary>
    /// Every glass is asked to serve; each glass's own state decides whether anything is actually
    /// served.
    /// </summary>
    void serveAutoGlassOfJug()
    {
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].serveDrinkAuto();
        }
    }

   

    /// <summary>
    /// Soda holders are upgraded before the jug glasses.
    /// </summary>
    public void upgradeGlassHolders()
    {
        for (int i = 0; i < sodaGlassHolders.Length; i++)
        {
            sodaGlassHolders[i].upgradeItem();
        }
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].upgradeItem();
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
