// The main menu's shop: coin and gem packs in two tabs, remove ads and free coins for a video (the purchase and ad SDKs
// answer); the wallet bar's plus buttons, the energy and candy dialogues and the bonus level's gems send the player here.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static Shop MenuShop(Transform popups, MainMenuUI ui, LevelManager levels, EnergyHandler energy, CandiesHandler candies)
    {
        Shop shop = Kit.Img("ShopDialogue", popups, false).gameObject.AddComponent<Shop>();
        shop.levelManager = levels;
        shop.whiteAndBlackSprites = new[] { Kit.Art("TabOn"), Kit.Art("TabOff") };
        shop.coinsAndGemsImages = new[] { Kit.Btn("CoinsTab", shop.transform, () => shop.clickOnEnableMode(0)).GetComponent<Image>(),
            Kit.Btn("GemsTab", shop.transform, () => shop.clickOnEnableMode(1)).GetComponent<Image>() };
        shop.coinsAndGemsImages[0].sprite = shop.whiteAndBlackSprites[0];
        shop.coinsAndGemsImages[1].sprite = shop.whiteAndBlackSprites[1];
        shop.gemsAndCoins = new[] { Kit.Obj("CoinPacks", shop.transform), Kit.Obj("GemPacks", shop.transform, false) };
        Kit.Btn("Coins1000Button", shop.gemsAndCoins[0].transform, shop.clickonBuySmallPackButton);
        Kit.Btn("Coins3000Button", shop.gemsAndCoins[0].transform, shop.clickonBuyMediumPackButton);
        Kit.Btn("Coins5000Button", shop.gemsAndCoins[0].transform, shop.clickonBuyLargePackButton);
        Kit.Btn("Gems100Button", shop.gemsAndCoins[1].transform, shop.clickonBuySmallPackGemsButton);
        Kit.Btn("Gems500Button", shop.gemsAndCoins[1].transform, shop.clickonBuyMediumPackGemsButton);
        Kit.Btn("Gems1000Button", shop.gemsAndCoins[1].transform, shop.clickonBuyLargePackGemsButton);
        shop.removeAdsButton = Kit.Btn("RemoveAdsButton", shop.transform, shop.clickOnRemoveAdsButton).gameObject;
        shop.loadingInappText = Kit.Label("LoadingText", shop.removeAdsButton.transform);
        shop.freeCoinsButton = Kit.Btn("FreeCoinsButton", shop.transform, shop.clickOnGetFreeCoins).gameObject;
        Kit.Label("FreeCoinsText", shop.freeCoinsButton.transform, "Watch a video: 100 coins");
        Kit.Btn("CloseButton", shop.transform, () => ui.clickOnCrossOfDialogues(shop.gameObject));

        // Who sends the player here: the plus buttons (on the coins or the gems tab), short of gems for energy, candies or a bonus level.
        Kit.Btn("CoinsPlusButton", ui.coinsForShowOnBar.transform, () => { ui.clickOnAboutUsOrShop(shop.gameObject); shop.clickOnEnableMode(0); });
        Kit.Btn("GemsPlusButton", ui.gemsForShowOnBar.transform, () => { ui.clickOnAboutUsOrShop(shop.gameObject); shop.clickOnEnableMode(1); });
        energy.shopDialogue = shop.gameObject;
        candies.shopDialogue = shop.gameObject;
        levels.shopDialog = shop.gameObject;

        // Free coins on the main screen: a video for 10 coins.
        Kit.Label("VideoCoinsText", Kit.Btn("VideoCoinsButton", ui.mainMenuScreen.transform, ui.clickOnGetFreeCoins).transform, "Watch a video: 10 coins");
        return shop;
    }
}
