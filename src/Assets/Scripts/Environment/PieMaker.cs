/*
 * An oven the player taps to bake pies. A tap starts a timed cook if the oven is clickable and
 * idle. A radial timer fills during the cook, and at the end the oven clones the pie template
 * pieToMake times and passes each clone to GameManager.sendPieOnPositions. isWorking blocks a
 * second start while a cook runs. upgradeItem sets the oven sprite, the door sprites and pieToMake
 * from the highest saved upgrade level, so the batch size is whatever that call last set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PieMaker : TappingItems
{
    [Header ("Managers")]
    public GameManager gameManager;

    [Header ("GameObjects")]
    public GameObject pie;
    public GameObject pieClone;
    public GameObject timer;   
    public GameObject Glow;   

    [Header("Other Variables")]
    public bool isWorking;
    public bool isInstantCook;
    public float timerOfMaker;
    public int pieToMake;

    public Sprite[] upgradeImage;
    public Sprite[] upgrade0OpenCloseDoor;
    public Sprite[] upgrade1OpenCloseDoor;
    public Sprite[] upgrade2OpenCloseDoor;
    public Sprite[] openCloseDoor;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    /// <summary>
    /// Once set, every later cook takes zero time, and nothing here clears the flag.
    /// </summary>
    public void activeInstantCooking(){
        isInstantCook = true;
    }
    void setTime()
    {
        if(!isInstantCook){
           // The cook length comes from the shared ItemsEconomy table, so the timer fill and the
           // end of the bake share one duration.
           timerOfMaker = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
        }
        else
        {
            timerOfMaker = 0;
        }

    }
    public void startMaking()
    {
        if(!isWorking){ 
         setTime();            
         SoundManager._instance.ovenDoorCloseSound();
         // Judging by the sounds played, index 1 is the closed-door sprite shown while baking and
         // index 0 is the open door restored at the end.
         transform.GetComponent<Image>().sprite = openCloseDoor[1];
         SoundManager._instance.ovenSound();
         Glow.SetActive(true);
         isWorking = true;   
         Tutorial.instance.offTutorial();
         // The fill is reset to 0 first, so DOFillAmount always sweeps the full 0 to 1 over
         // timerOfMaker seconds.
         timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;     
         timer.SetActive(true);
         timer.transform.DOScale(new Vector3(1.7f,1.7f,1.7f),0.2f).OnComplete(()=>{ 
             timer.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),0.2f);
          }); 
         timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,timerOfMaker).OnComplete(()=>{
            timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(()=>{ 
                timer.SetActive(false); 
             });
            
         });
         // This scale tween acts as the cook timer, because its OnComplete fires after
         // timerOfMaker seconds. If the oven is already at scale 1, nothing visibly changes.
         transform.DOScale(Vector3.one,timerOfMaker).OnComplete(()=>
         {
             isWorking = false;
             SoundManager._instance.ovenDoorOpenSound(); 
             transform.GetComponent<Image>().sprite = openCloseDoor[0];
             Glow.SetActive(false);

             // With pieToMake at 3 (upgrade level 2), three clones are made. Each is parented
             // under the oven at half scale and native size before being sent out.
             for(int i=0;i < pieToMake ;i++){
                 // pieClone ends up holding only the last clone made.
                 pieClone = Instantiate(pie,pie.transform.position,Quaternion.identity);
                 pieClone.transform.SetParent(transform);
                 pieClone.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
                 pieClone.GetComponent<Image>().SetNativeSize();   
                 pieClone.SetActive(true);
                 gameManager.sendPieOnPositions(pieClone);
             }
            
         });
        }
    }

    public void upgradeItem(){

        // Levels are checked from the highest down, so a saved level 2 wins even when level 1 is
        // also saved. With neither saved, level 0 is used.
        if(PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "2" ,0) == 1){
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            // Door sprites are copied element by element, so openCloseDoor must be at least as
            // long as the source array.
            for(int i=0;i<upgrade2OpenCloseDoor.Length;i++)
            {
                openCloseDoor[i] = upgrade2OpenCloseDoor[i];
            }
            pieToMake = 3;
            pie.GetComponent<Pie>().upgradeItem();
        }else
        if(PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "1" , 0) == 1){
            transform.GetComponent<Image>().sprite = upgradeImage[1];            
            for(int i=0;i<upgrade1OpenCloseDoor.Length;i++)
            {
                 openCloseDoor[i] = upgrade1OpenCloseDoor[i];
            }
             pieToMake = 2;
             pie.GetComponent<Pie>().upgradeItem();
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            for(int i=0;i<upgrade0OpenCloseDoor.Length;i++)
            {
                 openCloseDoor[i] = upgrade0OpenCloseDoor[i];
            }
            pieToMake = 1;
             pie.GetComponent<Pie>().upgradeItem();
        }

         pie.GetComponent<Pie>().upgradeItem();

    }

    public override void OnPointerClick(PointerEventData eventData)    
    {
        // isClickable is not declared here. Together with isWorking, it keeps a tap from
        // restarting a cook in progress.
        if(isClickable && !isWorking){
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound();
            startMaking();
        }
    }

}
