/*
 * A meat patty cooking item. Its sprites follow the saved upgrade tier, its price on a given
 * object comes from ItemsEconomy, and touch handling is left to CookingItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Patty : CookingItem
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public override void upgradeItem()
    {
        // Each call starts from the tier 0 images, then later tiers overwrite earlier ones, so
        // with flags 1 and 2 both saved, the tier 2 set wins. Elements are copied into the
        // existing array, so each upgrade array must be at least imagesTransformation.Length long.
        for (int i = 0; i < imagesTransformation.Length; i++)
        {
            imagesTransformation[i] = Upgraded0Images[i];
        }
        transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = Upgraded1Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = upgraded2Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }
    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<Patty>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY;
    }
    public override void disableTouch()
    {
        base.disableTouch();
    }
    public override void enableTouch()
    {
        base.enableTouch();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
