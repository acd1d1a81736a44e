/*
 * A cooking item whose cook-stage sprites, raw sprite and plated sprite follow the saved jalaibi
 * upgrade flags; setPriceOfItem writes the economy price onto a cooked copy.
 */
using DG.Tweening;


using UnityEngine;

using UnityEngine.UI;



public class Jalaibi : CookingItem

{

	public Sprite sheeraBowl;



	public override void upgradeItem()

	{

		// Level 0 assets are applied first and each later check overwrites them, so level 2 wins
		// whenever its flag is set, whatever flag 1 holds.
		for (int i = 0; i < imagesTransformation.Length; i++)

		{

			imagesTransformation[i] = Upgraded0Images[i];

		}

		GetComponent<Image>().sprite = cookingItemRawImages[0];

		plateCookingItemImage = cookingItemPlate[0];

		if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "1") == 1)

		{

			for (int j = 0; j < imagesTransformation.Length; j++)

			{

				imagesTransformation[j] = Upgraded1Images[j];

			}

			GetComponent<Image>().sprite = cookingItemRawImages[1];

			plateCookingItemImage = cookingItemPlate[1];

		}

		if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "2") == 1)

		{

			for (int k = 0; k < imagesTransformation.Length; k++)

			{

				imagesTransformation[k] = upgraded2Images[k];

			}

			GetComponent<Image>().sprite = cookingItemRawImages[2];

			plateCookingItemImage = cookingItemPlate[2];

		}

	}



	public override void setPriceOfItem(GameObject meat)
	{
		// The passed object must carry a Jalaibi component.
		meat.GetComponent<Jalaibi>().priceOfItem = ItemsEconomy.instance.PRICE_OF_JALAIBI;
	}
	private void Update()
	{
	}

}
