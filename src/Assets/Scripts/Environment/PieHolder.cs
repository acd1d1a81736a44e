/*
 * A slot that takes a pie, animates it into place and hands it to the pie's own serving logic.
 * upgradeItem unlocks the slot from a saved flag. placePieOnPosition marks the slot taken, links
 * the pie back to this holder, then moves it in two steps before reparenting it and calling
 * servePieAuto. Both serving helpers forward to the Pie component only while pieOnPlace is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PieHolder : MonoBehaviour
{
    [Header ("Managers")]
    public DessertHolderManager dessertHolderManager;  

    [Header ("Posiitons")]
    public Transform movePosition;
    public GameObject pieOnPlace;

    [Header ("Other Variables")]    
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;    
    public float scaleOfItem;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {
      
    }   
    
    public void upgradeItem(){
        // The key is the pie-maker upgrade prefix plus unlockedNumber. For example, unlockedNumber
        // 2 reads the same key that PieMaker checks for its top level. A key that was never saved
        // reads as 0 and leaves the slot unchanged.
        if(PlayerPrefs.GetInt(GameConstants.upgradePieMaker + unlockedNumber,0) == 1){
            isLocked = false;
            isFree = true;
        }
    }   

    public void placePieOnPosition(GameObject pie)
    {
        Tutorial.instance.sendIDForTutorial("C1_0_Click");
        isFree = false;
        pieOnPlace = pie;
        pieOnPlace.GetComponent<Pie>().pieHolder = this;
        pieOnPlace.GetComponent<Image>().color = new Color(1,1,1,1);         
        pieOnPlace.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem,scaleOfItem),0.4f);
        SoundManager._instance.cakeOrPiePlaceSound();
        
        if(pieOnPlace.transform != null){ 
            // The first hop takes 0.2 s to reach movePosition. Only when it completes does the
            // second move, lasting timeToReach, start toward the holder.
            pieOnPlace.transform.DOMove(movePosition.position,0.2f).OnComplete(()=>{ 
             pieOnPlace.transform.DOMove(transform.position,timeToReach).OnComplete(()=>{
                 if(pieOnPlace.transform != null){ 
                    // The pie becomes tappable and is parented here only after it arrives, and
                    // serving starts only then.
                    pieOnPlace.GetComponent<Image>().raycastTarget = true;
                    pieOnPlace.transform.SetParent(transform); 
                    servePieAuto();
                 }
             });  
           });
        }
    }

    public void servePieAuto()
    {
        if(pieOnPlace != null){
            pieOnPlace.GetComponent<Pie>().serveAutoPie();
        }
    }

    public void autoServePowerUpisActive(){
        if(pieOnPlace != null){
            pieOnPlace.GetComponent<Pie>().autoServePowerUpisActive();
        }
    }    
    
}
