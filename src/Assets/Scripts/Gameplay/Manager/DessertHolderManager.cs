/*
 * Places finished cakes and pies on the first free, unlocked holder of their kind, and forwards
 * auto-serve, serving and upgrade calls to the cake, the pie and the holders.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DessertHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    public Transform trash;
    [Header("Scripts")]
    public Cake cake;
    public Pie pie;
    public CakeHolder[] cakeHolders;
    public PieHolder[] pieHolders;




    /// <summary>
    /// With no usable holder the cake is not kept: the throw sound plays, the cake is made fully
    /// opaque and flies to the trash over 0.3 s, and it is destroyed when the tween completes.
    /// </summary>
    public void placeCakesOnTable(GameObject cake)
    { 
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            if (cakeHolders[i].isFree && !cakeHolders[i].isLocked)
            {
                cakeHolders[i].placeCakeOnPosition(cake);
                return;
            }
        }
        SoundManager._instance.itemThrowSound(0.3f);
        Debug.Log("Hello");
        cake.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        cake.transform.DOMove(trash.position, 0.3f).OnComplete(() => { Destroy(cake); });
    }

    /// <summary>
    /// cake and pie are null-checked, but the holder entries are called without a check.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if (cake != null)
        {
            cake.autoServePowerUpisActive();
        }
        if (pie != null)
        {
            pie.autoServePowerUpisActive();
        }
            
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < pieHolders.Length; i++)
        {
            pieHolders[i].autoServePowerUpisActive();
        }

    }

    public void serveReadyItems()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].serveCakeAuto();
        }

        for (int i = 0; i < pieHolders.Length; i++)
        {
            pieHolders[i].servePieAuto();
        }
    }

    /// <summary>
    /// Only cake holders are cleared here; pie holders are left as they are.
    /// </summary>
    public void doFreeSpaces()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].doFreeSpaces();
        }
    }

    /// <summary>
    /// Unlike a cake, a pie with no free holder is destroyed at once, with no tween to the trash.
    /// </summary>
    public void sendPieOnPositions(GameObject pie)
    {
        for (int i = 0; i < pieHolders.Length; i++)
        {
            if (pieHolders[i].isFree && !pieHolders[i].isLocked)
            {
                pieHolders[i].placePieOnPosition(pie);
                return;
            }
        }
        Destroy(pie);
    }

    /// <summary>
    /// Upgrades both the cake holders and the pie holders.
    /// </summary>
    public void upgradeCakeHolder()
    {
        for (int i = 0; i < cakeHolders.Length; i++)
        {
            cakeHolders[i].upgradeItem();
        }
        for (int i = 0; i < pieHolders.Length; i++)
        {
            pieHolders[i].upgradeItem();
        }
    }
}
