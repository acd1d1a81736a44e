using DG.Tweening;


using UnityEngine;

using UnityEngine.UI;



public class Jalaibi : CookingItem

{

	public Sprite sheeraBowl;



	public override void upgradeItem()

	{

		for (int i = 0; i < imagesTransforamtion.Length; i++)

		{

			imagesTransforamtion[i] = Upgraded0Images[i];

		}

		GetComponent<Image>().sprite = cookingItemRawImages[0];

		plateCookingItemImage = cookingItemPlate[0];

		if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "1") == 1)

		{

			for (int j = 0; j < imagesTransforamtion.Length; j++)

			{

				imagesTransforamtion[j] = Upgraded1Images[j];

			}

			GetComponent<Image>().sprite = cookingItemRawImages[1];

			plateCookingItemImage = cookingItemPlate[1];

		}

		if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "2") == 1)

		{

			for (int k = 0; k < imagesTransforamtion.Length; k++)

			{

				imagesTransforamtion[k] = upgraded2Images[k];

			}

			GetComponent<Image>().sprite = cookingItemRawImages[2];

			plateCookingItemImage = cookingItemPlate[2];

		}

	}



	public override void setPriceOfItem(GameObject meat)
	{
		meat.GetComponent<Jalaibi>().priceOfItem = ItemsEconomy.instance.PRICE_OF_JALAIBI;
	}
	private void Update()
	{
	}

}
