/*
 * Coordinates the Indian dish makers, their single item scripts and the holder arrays for
 * golgappa, lassi, sugar-cane juice and the naan/fruit items. Instant cooking, auto-serve and
 * upgrade requests are fanned out to each part. Single references are null-checked, so a scene may
 * leave them unassigned, while the holder arrays must be assigned and free of null entries.
 * Finished items are routed to the first free holder of their kind, and destroyed when every
 * holder is taken. Item clicks are passed straight to the GameManager.
 */
using UnityEngine;

public class IndianDishesHolderManager : MonoBehaviour
{
    [Header("Manager")]
    public GameManager gameManager;
    [Header("Scripts")]
    public GolGappyMaker golGappyMaker;
    public FruitSaladMaker tandoor;
    public SugerCan_JuiceGlass sugerCan_JuiceGlass;
    public Chatti_Lassi chatti_Lassi;
    public Glass_Lassi glass_Lassi;
    public GolGappy golGappy_Script;
    public FruitSalad nan;

    public GolGappyHolder[] golGappyHolders;
    public GlassHolder_Lassi[] glassHolder_Lassi;
    public FruitHolder[] nanHolder;
    public GlassHolder_SugerCane[] holder_SugerCanes;
    public SugerCaneMachine sugerCaneMachine;
    Object golGappy;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    /// <summary>
    /// Only the four makers receive this call, and any unassigned maker is skipped.
    /// </summary>
    public void activeInstantCooking()
    {
        if (golGappyMaker != null)
        {
            golGappyMaker.activeInstantCooking();
        }
        if (chatti_Lassi != null)
        {
            chatti_Lassi.activeInstantCooking();
        }
        if (tandoor != null)
        {
            tandoor.activeInstantCooking();
        }
        if (sugerCaneMachine != null)
        {
            sugerCaneMachine.activeInstantCooking();
        }
        
    }

    /// <summary>
    /// The four single item scripts are optional, but each holder array must exist, because its
    /// Length is read without a null check.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if (glass_Lassi != null)
        {
            glass_Lassi.autoServePowerUpisActive();
        }
        if (golGappy_Script!=null)
        {
            golGappy_Script.autoServePowerUpisActive();
        }
        if(sugerCan_JuiceGlass!=null)
        {
            sugerCan_JuiceGlass.autoServePowerUpisActive();
        }
        if(nan!=null)
        {
            nan.autoServePowerUpisActive();
        }
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < holder_SugerCanes.Length; i++)
        { 
            holder_SugerCanes[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].autoServePowerUpisActive();
        }
    }

    /// <summary>
    /// Holders serve in a fixed order: lassi, then golgappa, then sugar-cane, then naan. Items
    /// ready at the same moment are handed out in that order.
    /// </summary>
    public void serveReadyItems()
    {
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].serveItemAuto();
        }
        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].serveItemAuto();
        }
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            holder_SugerCanes[i].serveItemAuto();
        }
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].serveItemAuto();
        }
    }
    /// <summary>
    /// Upgrades three of the makers, each only if assigned, followed by every holder in all four
    /// arrays.
    /// </summary>
    public void upgradeItems()
    {
        if (golGappyMaker != null)
        {
            golGappyMaker.upgradeItem();
        }
        if (chatti_Lassi != null)
        {
            chatti_Lassi.upgradeItem();
        }
        if (tandoor!=null)
        {
            tandoor.upgradeItem();
        }
        
        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].upgradeItem();
        }
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].upgradeItem();
        }
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            holder_SugerCanes[i].upgradeItem();
        }
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].upgradeItem();
        }
    }

    /// <summary>
    /// Only isFree is checked here, not a lock flag. The first free golgappa holder in array order
    /// takes the item; with none free, the new object is destroyed.
    /// </summary>
    public void placeGolGappyOnPlace(GameObject golGappy)
    {
        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            if(golGappyHolders[i].isFree)
            {
                golGappyHolders[i].placeGolGappyOnPosition(golGappy);
                return;

            }
        }
        Destroy(golGappy);
    }
    /// <summary>
    /// Uses the same first-free rule as the golgappa placement, but across the naan holders.
    /// </summary>
    public void placeNanOnPlace(GameObject nan)
    {
        for (int i = 0; i < nanHolder.Length; i++)
        {
            if (nanHolder[i].isFree)
            {
                nanHolder[i].placeNanOnPosition(nan);
                return;

            }
        }
        Destroy(nan);
    }
    /// <summary>
    /// Sugar-cane juice glasses go to the first free juice holder or are destroyed.
    /// </summary>
    public void sendSugerCaneGlassOnPositions(GameObject juiceGlass)
    {
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            if (holder_SugerCanes[i].isFree)
            {
                holder_SugerCanes[i].placeGlassOnPosition(juiceGlass);
                return;

            }
        }
        Destroy(juiceGlass);
    }
    public void clickedOnItemForServing(GameObject gameObject)
    {
        gameManager.clickedOnItemForServing(gameObject);
    }

    /// <summary>
    /// Lassi glasses go to the first free lassi holder or are destroyed.
    /// </summary>
    public void sendLassiGlassOnPositions(GameObject lassi)
    {
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            if (glassHolder_Lassi[i].isFree)
            {
                glassHolder_Lassi[i].placeLassiOnPosition(lassi);
                return;

            }
        }
        Destroy(lassi);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
