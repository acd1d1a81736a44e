/*
 * Turns a tap on a bun into a new bun copy, priced by bun type, and hands that copy to the game
 * manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Bun : TappingItems
{
    [Header("Managers")]
    public GameManager bunManager;

    [Header("GameObjects")]
    public GameObject bunObjects;
    public GameObject parent;

    [Header("UI Stuff")]
    public Sprite bunImages;
    public Sprite[] upgradedBunImage;

    [Header("other Variables")]
    public int unlockedNumber;


    // Use this for initialization
    void Start()
    {

    }

    public virtual void upgradeItem()
    {

    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isClickable)
        {
            // Cloning this object copies its components, so the clone carries the same SausagesBun
            // or PattyBun script that is looked up below.
            bunObjects = Instantiate(this.gameObject, this.transform.position, Quaternion.identity);
            bunObjects.GetComponent<Image>().sprite = bunImages;
            bunObjects.transform.SetParent(parent.transform);
            bunObjects.transform.localScale = Vector3.one;
            bunObjects.GetComponent<Image>().SetNativeSize();
            // The clone stops receiving raycasts, so it does not intercept later taps.
            bunObjects.GetComponent<Image>().raycastTarget = false;
            // Any bun without SausagesBun is expected to carry PattyBun. The price is read from
            // ItemsEconomy at tap time, so a price change affects only buns created afterwards.
            if (this.transform.GetComponent<SausagesBun>() != null)
            {
                bunObjects.GetComponent<SausagesBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_HOT_DOG;
                bunObjects.GetComponent<SausagesBun>().nameOfItem = "V-P";

            }
            else
            {
                bunObjects.GetComponent<PattyBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY_BUN;
                bunObjects.GetComponent<PattyBun>().nameOfItem = "V-T";
            }
            bunManager.clickOnBun(bunObjects);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
