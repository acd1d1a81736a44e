/*
 * Base class for boost buttons. Subclasses override the three virtual hooks, and the two common
 * methods switch the button between its active look (child 0 shown) and its idle look (child 1
 * shown) while keeping isBuy in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boosts : MonoBehaviour
{
    [Header("Manager")]
    public BoostsManager boostsManager;

    [Header("UI")]
    public Sprite changeImage;
    public Text textForNumberOfBoosts;

    [Header("Other Variable")]
    public int priceOfBoost;
    public int boostNumber;
    public int numberOfBoostsAvailable;
    public bool unlocked, isBuy;
    public bool isFirstTry;
  
    public string textForStatement;
    public string unlockReqString;
    public bool once;

    // Use this for initialization
    void Start()
    {
    }
    public virtual void clickOnBoost()
    {

    }
    public virtual void boostItem()
    {

    }
    public virtual void unBoostItem()
    {

    }
    public void boostItemCommon()
    {
        isBuy = true;
        this.transform.GetChild(0).gameObject.SetActive(true);
        this.transform.GetChild(1).gameObject.SetActive(false);
    }
    public  void unBoostItemCommon()
    {
        isBuy = false;
        // The count text is refreshed on deactivation, so the badge reflects any boosts spent
        // while the boost was active.
        textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        this.transform.GetChild(0).gameObject.SetActive(false);
        this.transform.GetChild(1).gameObject.SetActive(true);
    }

}
