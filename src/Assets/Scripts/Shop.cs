using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
#if UNITY_IOS || UNITY_ANDROID
using UnityEngine.Advertisements;
#endif
public class Shop : MonoBehaviour,IGSSInAppPurchases
{

	[Header("GameObject")]
	public GameObject removeAdsButton;
	public GameObject[] gemsAndCoins;
	public GameObject freeCoinsButton;

	[Header("Managers")]
	public GameManager gameManager;
	public LevelManager levelManager;
	public Sprite[] whiteAndBlackSprites;
	public Image[] coinsAndGemsImages;
	public Text loadingInappText;

	void OnEnable ()
	{
		
		ConsoliAds.onRewardedVideoAdShownEvent+=rewardOnRewardedVideo;
		int get_Coins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
	}
	
	// Use this for initialization
	void Start ()
	{

		if(removeAdsButton != null)
		{
			
		if (PlayerPrefs.GetInt (GameConstants.isRemoveAds, 0) == 0) {

			removeAdsButton.GetComponent<Image> ().color = Color.white;
			loadingInappText.gameObject.SetActive (true);
		} else {


			loadingInappText.gameObject.SetActive (false);
			removeAdsButton.GetComponent<Image> ().color = Color.gray;
			removeAdsButton.GetComponent<Button> ().enabled = false;
		}	

		}

	}

	public void clickOnEnableMode(int number)
	{
		SoundManager._instance.buttonSound(0.3f);
		for (int i = 0; i < gemsAndCoins.Length; i++) {
			
			if (number == i) {
				coinsAndGemsImages [i].sprite = whiteAndBlackSprites [0];
				gemsAndCoins [i].SetActive (true);
			} else {
				coinsAndGemsImages [i].sprite = whiteAndBlackSprites [1];
				gemsAndCoins [i].SetActive (false);
			}

		}
	}

	void OnDisable ()
	{
		ConsoliAds.onRewardedVideoAdShownEvent -= rewardOnRewardedVideo;
		ConsoliGSSUtills.showAd (0);
		Debug.Log (":Shop Destroyed:");
	}

	public void clickonBuySmallPackButton ()
	{
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf1000 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.coinPackOf1000, this);

	}

	public void clickonBuyMediumPackButton ()
	{
		SoundManager._instance.buttonSound(0.3f);	

		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf3000 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.coinPackOf3000, this);
	}

	public void clickonBuyLargePackButton ()
	{
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf5000 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.coinPackOf5000, this);
	}

	public void clickonBuySmallPackGemsButton ()
	{
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf100 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.gemsPackOf100, this);
	}

	public void clickonBuyMediumPackGemsButton ()
	{
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf500 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.gemsPackOf500, this);
	}

	public void clickonBuyLargePackGemsButton ()
	{

 		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf1000 + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.gemsPackOf1000, this);
	}

	public void clickOnRemoveAdsButton ()
	{
		SoundManager._instance.buttonSound(0.3f);
		CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdRemoveAds + "_Opened");
		GSSInAppPurchases.PurchaseItem (GameConstants.removeAds, this);
	}

	public void clickOnPacks (int packNumber)
	{
		SoundManager._instance.buttonSound(0.3f);

		switch (packNumber) {

		case 1:
			GSSInAppPurchases.PurchaseItem (GameConstants.offerPack1, this);
			CustomAnalytics.logDesignEvent ("Offer1Opened");
			break;

		case 2:
			GSSInAppPurchases.PurchaseItem (GameConstants.offerPack2, this);
			CustomAnalytics.logDesignEvent ("Offer2Opened");
			break;

		case 3:
			GSSInAppPurchases.PurchaseItem (GameConstants.offerPack3, this);
			CustomAnalytics.logDesignEvent ("Offer3Opened");
			break;

		case 4:
			GSSInAppPurchases.PurchaseItem (GameConstants.offerPack4, this);
			CustomAnalytics.logDesignEvent ("Offer4Opened");
			break;

		case 5:
			GSSInAppPurchases.PurchaseItem (GameConstants.offerPack5, this);
			CustomAnalytics.logDesignEvent ("Offer5Opened");
			break;

		}
	}

	public void clickOnGetFreeCoins ()
	{
		GameConstants.checkForWatchVideo = "ShopCheck";
		SoundManager._instance.buttonSound(0.3f);


		Debug.Log ("Reward Given after watch Video");	
		ConsoliGSSUtills.showRewardedVideo ();
		CustomAnalytics.logDesignEvent ("Watch_Video_Button_Clicked");

	}

	public void rewardOnRewardedVideo ()
	{
		Debug.Log ("rewardOnRewardedVideo reward Given ");
		if (GameConstants.checkForWatchVideo == "ShopCheck") {
			
			ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 100;
			if (levelManager != null) {
				levelManager.showCoins ();
			} else {
				gameManager.showCoins ();
			}
			SoundManager._instance.coinsAddSound(0.1f);
			freeCoinsButton.SetActive (false);

			ConsoliAds.Instance.LoadRewarded(4);
			CustomAnalytics.earn_virtual_currency ("coins", 100);
		}
	}

	public void addCoins (int coins)
	{
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME =  coins;

		if (levelManager != null) {
			levelManager.showCoins ();	
		} else {
			gameManager.showCoins ();
		}
		removeAdInaPP ();

		CustomAnalytics.earn_virtual_currency ("coins", coins);
	}

	public void addGems (int gems)
	{ 
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME =  gems;
		SoundManager._instance.coinsAddSound(0.1f);
		if (levelManager != null) {
			levelManager.showGems ();	
		} else {
			gameManager.showGems ();
		}
		removeAdInaPP ();
		CustomAnalytics.earn_virtual_currency ("gems", gems);
	}

	public void PurchaseSuccessful (string sku)
	{
		if (sku.Equals (GameConstants.coinPackOf1000)) {

			addCoins (1000);
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf1000 + "_purchased");
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.coinPackOf3000)) {
			addCoins (3000);

			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf3000 + "_purchased");
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.coinPackOf5000)) {
			addCoins (5000);

			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf5000 + "_purchased");
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.gemsPackOf100)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf100 + "_purchased");
			addGems (100);
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.gemsPackOf500)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf500 + "_purchased");
			addGems (500);
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.gemsPackOf1000)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf1000 + "_purchased");
			addGems (1000);
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.offerPack1)) {
			addGems (100);
			addCoins (500);
			PlayerPrefs.SetInt (GameConstants.offerPack1Sell, 1);
			closeOfferPack ();
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack1 + "_purchased");
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.offerPack2)) {
			addGems (500);
			addCoins (1500);
			PlayerPrefs.SetInt (GameConstants.offerPack2Sell, 1);
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack2 + "_purchased");
			closeOfferPack ();
			SoundManager._instance.coinsAddSound(0.1f);
		} else if (sku.Equals (GameConstants.offerPack3)) {
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN=4;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY=4;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS=4;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 4;
			SoundManager._instance.coinsAddSound(0.1f);
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack3 + "_purchased");
			PlayerPrefs.SetInt (GameConstants.offerPack3Sell, 1);

			closeOfferPack ();

		} else if (sku.Equals (GameConstants.offerPack4)) {
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN=6;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY=6;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS=6;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 6;

			PlayerPrefs.SetInt (GameConstants.offerPack4Sell, 1);
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack4 + "_purchased");
			closeOfferPack ();
			SoundManager._instance.coinsAddSound(0.1f);

		} else if (sku.Equals (GameConstants.offerPack5)) {
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN=8;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY=8;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS=8;
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 8;

			PlayerPrefs.SetInt (GameConstants.offerPack5Sell, 1);
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack5 + "_purchased");
			closeOfferPack ();
			SoundManager._instance.coinsAddSound(0.1f);

		} else if (sku.Equals (GameConstants.removeAds)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdRemoveAds + "_purchased");
			removeAdInaPP ();
		}
		removeAdInaPP ();
		CustomAnalytics.logDesignEvent (sku + "_purchased");
	}

	void removeAdInaPP ()
	{
		if (PlayerPrefs.GetInt (GameConstants.isRemoveAds, 0) == 0) {
			PlayerPrefs.SetInt (GameConstants.isRemoveAds, 1);

			if(removeAdsButton != null)
			{
				removeAdsButton.GetComponent<Image> ().color = Color.gray;
				removeAdsButton.GetComponent<Button> ().enabled = false;
			}
			loadingInappText.gameObject.SetActive (false);
			CustomAnalytics.logDesignEvent ("Ads_Removed");
			ConsoliGSSUtills.removeAds ();
		}
	}

	public void PurchaseFailed (string sku)
	{

		if (sku.Equals (GameConstants.coinPackOf1000)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf1000 + "_failed");

		} else if (sku.Equals (GameConstants.coinPackOf3000)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf3000 + "_failed");
		} else if (sku.Equals (GameConstants.coinPackOf5000)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdcoinPackOf5000 + "_failed");
		} else if (sku.Equals (GameConstants.gemsPackOf100)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf100 + "_failed");
		} else if (sku.Equals (GameConstants.gemsPackOf500)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf500 + "_failed");
		} else if (sku.Equals (GameConstants.gemsPackOf1000)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdgemsPackOf1000 + "_failed");
		} else if (sku.Equals (GameConstants.offerPack1)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack1 + "_failed");

		} else if (sku.Equals (GameConstants.offerPack2)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack2 + "_failed");
		} else if (sku.Equals (GameConstants.offerPack3)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack3 + "_failed");

		} else if (sku.Equals (GameConstants.offerPack4)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack4 + "_failed");
		} else if (sku.Equals (GameConstants.offerPack5)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdofferPack5 + "_failed");
		} else if (sku.Equals (GameConstants.removeAds)) {
			CustomAnalytics.logDesignEvent (GameConstants.gameAnalyticsIdRemoveAds + "_failed");
		}	

	}

	void closeOfferPack ()
	{
		if (gameManager != null) {
			gameManager.closeOfferPack ();
		}
		if (levelManager != null) {
			levelManager.closeOfferPack ();
		}
	}

}
