/*
 * Rice cooking item whose sprites follow the saved upgrade tier and whose price comes from the
 * shared item economy. upgradeItem rewrites the cooking-stage sprites, the raw sprite and the
 * plate sprite, and setPriceOfItem writes the current rice price onto the ChiniesRice component of
 * a given object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChiniesRice : CookingItem
{
    // Start is called before the first frame update
    void Start()
    {
     
    }

    public override void upgradeItem()
    {


        // Tier 0 sprites are applied first as the default, and the tier 1 and tier 2 checks below
        // overwrite them, so the last set flag wins: with both flags set, tier 2 is used.
        for (int i = 0; i < imagesTransformation.Length; i++)
        {
            imagesTransformation[i] = Upgraded0Images[i];
        }

        gameObject.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];

        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = Upgraded1Images[i];
            }
            gameObject.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage= cookingItemPlate[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = upgraded2Images[i];
            }
            gameObject.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }


    }

    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<ChiniesRice>().priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
