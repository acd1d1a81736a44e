/*
 * Sets a Kabab's cooking-stage frames, raw sprite and plate sprite from the upgrade tier saved in
 * PlayerPrefs, and copies the kabab price from ItemsEconomy onto a given Kabab object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Kabab : CookingItem
{
    public override void upgradeItem()
    {
        // Tier 0 is applied first and tiers 1 and 2 are then checked in order, so the highest flag
        // equal to 1 wins. For example, with both flags set, the tier 2 sprites are what remain.
        // The copy runs over imagesTransformation's length, so each upgrade array must be at least
        // that long.
        for (int i = 0; i < imagesTransformation.Length; i++)
        {
            imagesTransformation[i] = Upgraded0Images[i];
        }
        transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];

        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = Upgraded1Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = upgraded2Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }


    /// <summary>
    /// The price goes onto the Kabab component of the object passed in, which need not be this
    /// instance.
    /// </summary>
    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<Kabab>().priceOfItem = ItemsEconomy.instance.PRICE_OF_KABAB;
    }

	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
