/*
 * A cooking item whose cooked-stage sprites, raw sprite and plated sprite follow the saved poori
 * upgrade level, and whose price comes from the economy settings.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Poori : CookingItem
{
   
    public override void upgradeItem()
    {
        
        // Tier 0 is applied first as the default, and the tier 1 and tier 2 checks then overwrite
        // it, so with both flags set tier 2 wins. Each upgrade array must be at least as long as
        // imagesTransformation.
        for (int i = 0; i < imagesTransformation.Length; i++)
        {
            imagesTransformation[i] = Upgraded0Images[i];
        }
        GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = Upgraded1Images[i];
            }
            GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
            

        }
        if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransformation.Length; i++)
            {
                imagesTransformation[i] = upgraded2Images[i];
            }
            GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
            
        }
    }
   

    public override void setPriceOfItem(GameObject meat)
    {
        // Sets the price on the Poori of the object passed in, which need not be this one.
        meat.GetComponent<Poori>().priceOfItem = ItemsEconomy.instance.PRICE_OF_POORI;

    }
    private void Update()
    {
        
        
    }
}
