// The shop, energy and candies bought with gems or refilled by their timers, and the offer packs, from the main menu; then
// the rules they rest on: what each paid pack gives, remove ads, gems spent on energy and candies, and which packs are on offer.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

/// <summary>
/// Shares the "engine" collection with the level map tests, so these tests never run in parallel
/// with them on the static engine state.
/// </summary>
[Collection("engine")]
public class ShopTests : IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after each test. Resetting the static answerPaid here keeps a paid
    /// answer from carrying into the next test.
    /// </summary>
    public void Dispose()
    {
        GSSInAppPurchases.answerPaid = false;
    }

    // A saved game with level 1 reached and this wallet, started again: the main menu as the player finds it.
    static void Menu(int gems, int energy = 5, int candies = 5)
    {
        // SavedGame takes energy down to the requested count. Gems and candies are then set
        // directly, and Main Menu is reloaded so its texts show the new wallet.
        SavedGame(1, 0, energy);
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;
        ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME = candies;
        EngineHost.LoadScene("Main Menu");
        Host.Wait(0.5f);
    }

    static string Wallet()
    {
        // Joins the two menu counters, for example "5000 coins, 20 gems" for a new game given 20
        // gems.
        return TextOf("CoinsText") + " coins, " + TextOf("GemsText") + " gems";
    }

    static OfferPack ShownPack()
    {
        Transform packs = Host.Find("OfferPacks").transform;
        // Single throws unless exactly one child of OfferPacks is active, so this also checks that
        // one pack, and only one, is shown.
        return Enumerable.Range(0, packs.childCount).Select(i => packs.GetChild(i)).Single(p => p.gameObject.activeSelf).GetComponent<OfferPack>();
    }

    [Fact]
    public void ShopOpensFromAPlusButtonItsPurchasesFailAndAVideoGivesFreeCoins()
    {
        Menu(gems: 20);
        // A plus button opens the shop on the coin tab alone; the gem packs are not present until
        // their tab is chosen.
        Assert.True(Host.Tap("CoinsPlusButton"));
        Host.Wait(0.5f);
        Assert.NotNull(Host.Find("Popups/ShopDialogue/CoinPacks"));
        Assert.Null(Host.Find("GemPacks"));

        Assert.True(Host.Tap("GemsTab"));
        Assert.Equal("TabOn", SpriteOf("GemsTab"));
        Assert.Null(Host.Find("CoinPacks"));
        Assert.True(Host.Tap("Gems100Button"));
        Assert.True(Host.Tap("CoinsTab"));
        Assert.True(Host.Tap("Coins1000Button"));
        Assert.True(Host.Tap("RemoveAdsButton"));
        // With answerPaid left false, none of the three purchases changes the wallet or sets
        // isRemoveAds.
        Assert.Equal("5000 coins, 20 gems", Wallet());
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isRemoveAds));

        Assert.True(Host.Tap("FreeCoinsButton"));
        Host.Wait(0.2f);
        // The free coins button adds 100 coins once and then disappears.
        Assert.Equal("5100 coins, 20 gems", Wallet());
        Assert.Null(Host.Find("FreeCoinsButton"));
        Assert.True(Host.Tap("ShopDialogue/CloseButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("Popups"));

        Assert.True(Host.Tap("VideoCoinsButton"));
        Host.Wait(0.2f);
        // The menu's video coins button adds another 10, taking the wallet from 5100 to 5110.
        Assert.Equal("5110 coins, 20 gems", Wallet());
    }

    [Fact]
    public void GemsFillTheEnergyThenTooFewForCandiesOpenTheShop()
    {
        Menu(gems: 20, energy: 2, candies: 3);
        Assert.True(Host.Tap("Energy"));
        // Energy 2 of 5 costs (5 - 2) x 5 = 15 gems. That is paid from 20, leaving 5 gems and full
        // energy.
        Assert.Equal("15", TextOf("EnergyDialogue/BuyButton/PriceText"));
        Assert.True(Host.Tap("EnergyDialogue/BuyButton"));
        Host.Wait(0.7f);
        Assert.Equal("5", TextOf("EnergyText"));
        Assert.Equal("5", TextOf("GemsText"));
        Assert.Null(Host.Find("Popups"));

        Assert.True(Host.Tap("Candies"));
        // Candies 3 of 5 cost (5 - 3) x 5 = 10 gems. Only 5 gems are left, so the shop opens
        // instead, and candies and gems are unchanged.
        Assert.Equal("10", TextOf("CandiesDialogue/BuyButton/PriceText"));
        Assert.True(Host.Tap("CandiesDialogue/BuyButton"));
        Host.Wait(0.7f);
        Assert.NotNull(Host.Find("Popups/ShopDialogue"));
        Assert.Null(Host.Find("CandiesDialogue"));
        Assert.Equal("3", TextOf("CandiesText"));
        Assert.Equal("5", TextOf("GemsText"));
    }

    [Fact]
    public void OfferPacksOnTheMenuDuringALevelAndAtItsEndShowContentsAndPriceAndBuyingFails()
    {
        Menu(gems: 20);
        Assert.True(Host.Tap("OfferButton"));
        OfferPack pack = ShownPack();
        Assert.NotEmpty(TextOf("OfferPack" + pack.offerPackNumber + "/OfferText"));
        Assert.StartsWith("$", TextOf("OfferPack" + pack.offerPackNumber + "/BuyButton/PriceText"));
        Assert.True(Host.Tap("OfferPack" + pack.offerPackNumber + "/BuyButton"));
        // Without a paid answer, buying leaves the wallet unchanged and the pack stays on screen.
        Assert.Equal("5000 coins, 20 gems", Wallet());
        Assert.NotNull(Host.Find("OfferPack" + pack.offerPackNumber));
        Assert.True(Host.Tap("OfferPack" + pack.offerPackNumber + "/CloseButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("OfferPacks"));

        // Marks level 2 as reached and level 1 as done, so Level2 can be chosen from the map.
        PlayerPrefs.SetInt(GameConstants.levelNumber + 2, 1);
        PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + 1, 1);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level2"));
        Assert.True(Host.Tap("PlayLevelButton"));
        // Four seconds are allowed for the gameplay scene before its offer button is tapped.
        Host.Wait(4f);
        Assert.True(Host.Tap("GamePlayUI/OfferButton"));
        Assert.True(Host.Tap("OfferPack" + ShownPack().offerPackNumber + "/CloseButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("OfferPacks"));

        // Polls for up to 60 seconds until the level's warning dialogue appears. Answering No is
        // expected to lead to the failed screen, which shows an offer pack of its own.
        Assert.True(WaitFor(() => Host.Find("WarningDialogue") != null, 60f));
        Host.Wait(2f);
        Assert.True(Host.Tap("WarningDialogue/NoButton"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("LevelFailed"));
        pack = ShownPack();
        Assert.True(Host.Tap("OfferPack" + pack.offerPackNumber + "/BuyButton"));
        // Reads the economy directly, because the menu's coin and gem texts are not on this
        // screen.
        Assert.Equal((5000, 20), (ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME));
        Assert.NotNull(Host.Find("OfferPack" + pack.offerPackNumber));
    }

    [Theory]
    [InlineData("CoinPacks/Coins1000Button", 1000, 0, 0)]
    [InlineData("CoinPacks/Coins3000Button", 3000, 0, 0)]
    [InlineData("CoinPacks/Coins5000Button", 5000, 0, 0)]
    [InlineData("GemPacks/Gems100Button", 0, 100, 0)]
    [InlineData("GemPacks/Gems500Button", 0, 500, 0)]
    [InlineData("GemPacks/Gems1000Button", 0, 1000, 0)]
    [InlineData("OfferPack1/BuyButton", 500, 100, 0)]
    [InlineData("OfferPack2/BuyButton", 1500, 500, 0)]
    [InlineData("OfferPack3/BuyButton", 0, 0, 4)]
    [InlineData("OfferPack4/BuyButton", 0, 0, 6)]
    [InlineData("OfferPack5/BuyButton", 0, 0, 8)]
    public void APaidPackGivesItsCoinsGemsOrBoostsRemovesAdsAndASoldOfferCloses(string button, int coins, int gems, int boosts)
    {
        Menu(gems: 20);
        OfferPackManager offers = Host.Find("MainMenuUI").GetComponent<OfferPackManager>();
        // Index 9 is the first character after "OfferPack", so "OfferPack3/BuyButton" gives 3.
        // Coin and gem buttons give 0.
        int number = button.StartsWith("OfferPack") ? button[9] - '0' : 0;
        if (number > 0)
            offers.offerPacks[number - 1].showOfferPack();
        else
            Assert.True(Host.Tap(button.StartsWith("Coin") ? "CoinsPlusButton" : "GemsPlusButton"));
        Host.Wait(0.5f);

        GSSInAppPurchases.answerPaid = true;
        Assert.True(Host.Tap(button));
        Host.Wait(1f);

        // For example, OfferPack2 is expected to leave 6500 coins and 520 gems.
        Assert.Equal((5000 + coins) + " coins, " + (20 + gems) + " gems", Wallet());
        ItemsEconomy economy = ItemsEconomy.instance;
        // Boost packs add the same count to four boosts. Auto serve is never given by any pack
        // here.
        Assert.Equal(new[] { boosts, boosts, boosts, boosts, 0 }, new[] { economy.SET_GET_TOTAL_BOOST_NO_BURN, economy.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY,
            economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS, economy.SET_GET_TOTAL_BOOST_INSTANT_COOK, economy.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER });
        // Every paid pack in this table, coins and gems included, is expected to set isRemoveAds.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.isRemoveAds));
        if (number > 0)
        {
            Assert.Null(Host.Find("OfferPacks"));
            // availableOfferPacks holds zero-based pack indexes, and a sold pack's index must be
            // dropped from it.
            Assert.DoesNotContain(number - 1, offers.availableOfferPacks);
        }
    }

    [Fact]
    public void RemoveAdsPaidGreysItsButtonAndTheNextStartKeepsItOff()
    {
        Menu(gems: 0);
        Assert.True(Host.Tap("CoinsPlusButton"));
        ConsoliGSSUtills.calls.Clear();
        // Only the remove-ads tap is answered as paid. answerPaid is reset straight after, so the
        // later tap cannot succeed by payment.
        GSSInAppPurchases.answerPaid = true;
        Assert.True(Host.Tap("RemoveAdsButton"));
        GSSInAppPurchases.answerPaid = false;
        Assert.Equal(Color.gray, Host.Find("RemoveAdsButton").GetComponent<Image>().color);
        Assert.False(Host.Find("RemoveAdsButton").GetComponent<Button>().enabled);
        Assert.Null(Host.Find("LoadingText"));
        Assert.Contains("removeAds", ConsoliGSSUtills.calls);

        EngineHost.LoadScene("Main Menu");
        Host.Wait(0.5f);
        Assert.True(Host.Tap("GemsPlusButton"));
        Assert.Equal(Color.gray, Host.Find("RemoveAdsButton").GetComponent<Image>().color);
        // After the scene reload the button is still grey, and Tap returns false because the
        // button is disabled.
        Assert.False(Host.Tap("RemoveAdsButton"));
    }

    // The gems a refill costs: (full - count) x 5; exactly enough buys it, one short opens the shop and spends nothing.
    [Theory]
    [InlineData("Energy", "EnergyText", 3, 10, "10", "5", 0)]
    [InlineData("Energy", "EnergyText", 3, 9, "Buy", "3", 9)]
    [InlineData("Candies", "CandiesText", 1, 20, "20", "5", 0)]
    [InlineData("Candies", "CandiesText", 1, 19, "20", "1", 19)]
    public void GemsBuyAFullRefillOrTheShopOpens(string bar, string count, int have, int gems, string price, string after, int gemsAfter)
    {
        // Only the bar under test starts at have; the other stays full at 5.
        Menu(gems, energy: bar == "Energy" ? have : 5, candies: bar == "Candies" ? have : 5);
        Assert.True(Host.Tap(bar));
        Assert.Equal(price, TextOf(bar + "Dialogue/BuyButton/PriceText"));
        Assert.True(Host.Tap(bar + "Dialogue/BuyButton"));
        Host.Wait(0.7f);

        Assert.Equal(after, TextOf(count));
        Assert.Equal(gemsAfter.ToString(), TextOf("GemsText"));
        // The shop is expected only when no gems were spent, that is, when gemsAfter equals gems.
        Assert.Equal(gemsAfter < gems ? null : "ShopDialogue", Host.Find("ShopDialogue")?.name);
    }

    // Energy and candies ran out and their refill timers were saved 30 days ago, or never saved (the app was killed
    // first): the next start finds both timers over and fills both.
    [Theory]
    [InlineData(30)]
    [InlineData(0)]
    public void RefillTimersSavedLongAgoOrNeverSavedAreOverAtTheNextStart(int daysAgo)
    {
        // A first start with no prefs file gives a place to write prefs before they are saved to a
        // file.
        Host.Start(null);
        // Saved time in milliseconds of DateTime ticks, daysAgo days before now. With 0 it is
        // never written, because of the check below.
        string saved = (DateTime.Now.AddDays(-daysAgo).Ticks / TimeSpan.TicksPerMillisecond).ToString();
        // Flags both first-time gifts as given and both timers as running with their times saved,
        // so the start cannot take a fresh-game path.
        foreach (string key in new[] { GameConstants.firstTimeGiveAssets, GameConstants.firstTimeGiveCandies, GameConstants.isTimerRunningForEnergy,
            GameConstants.isTimerRunningForCandies, GameConstants.isCurrentTimeSavedForEnergy, GameConstants.isCurrentTimeSavedForCandies })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt(GameConstants.totalEnergy, 0);
        PlayerPrefs.SetInt(GameConstants.totalCandies, 0);
        if (daysAgo > 0)
        {
            PlayerPrefs.SetString(GameConstants.energyTimeInMiliSecondsToStore, saved);
            PlayerPrefs.SetString(GameConstants.candiesTimeInMiliSecondsToStore, saved);
            // The stored remaining times are 3000 for energy and 6000 for candies.
            PlayerPrefs.SetInt(GameConstants.energyTimeToStore, 3000);
            PlayerPrefs.SetInt(GameConstants.candiesTimeToStore, 6000);
        }
        // A temp file with a fresh GUID in its name keeps separate runs from sharing one file. It
        // is deleted once Host.Start has read it.
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        PlayerPrefs.SaveFile(file);
        Host.Start(file);
        File.Delete(file);
        Host.Wait(2f);

        // The null-conditional lets a missing energy text fail the comparison instead of throwing.
        Assert.Equal(("5", "5"), (Host.Find("EnergyText")?.GetComponent<Text>().text, TextOf("CandiesText")));
    }

    // The candy timer started on the menu keeps its two hours when the player leaves the menu and comes back.
    [Fact]
    public void TheCandyTimerKeepsItsTimeAcrossALevel()
    {
        // Starting with 0 candies starts the candy refill timer on the menu.
        Menu(gems: 0, candies: 0);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level1"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        EngineHost.LoadScene("Main Menu");
        Host.Wait(0.5f);

        Assert.True(Host.Tap("Candies"));
        // After about four and a half seconds away, the text must still read just under two hours,
        // that is, 01:59.
        Assert.StartsWith("Free Candies in : 01:59:", TextOf("CandiesDialogue/RefillTimerText"));
    }

    // Packs are on offer from level 1 until sold; with none left the offer button goes.
    [Fact]
    public void OnlyUnsoldPacksAreOfferedAndTheButtonGoesWhenNoneIs()
    {
        Host.Start(null);
        Host.Wait(0.5f);
        // On a fresh start with no level reached, the menu has no offer button.
        Assert.Null(Host.Find("OfferButton"));

        Menu(gems: 0);
        // Packs 1, 3, 4 and 5 are marked sold, leaving pack 2 as the only one on offer.
        foreach (string sold in new[] { GameConstants.offerPack1Sell, GameConstants.offerPack3Sell, GameConstants.offerPack4Sell, GameConstants.offerPack5Sell })
            PlayerPrefs.SetInt(sold, 1);
        EngineHost.LoadScene("Main Menu");
        Host.Wait(0.5f);
        for (int i = 0; i < 5; i++)
        {
            Assert.True(Host.Tap("OfferButton"));
            // Five openings in a row all show pack 2, so a sold pack is never picked.
            Assert.Equal(2, ShownPack().offerPackNumber);
            Assert.True(Host.Tap("OfferPack2/CloseButton"));
            Host.Wait(0.5f);
        }

        GSSInAppPurchases.answerPaid = true;
        Assert.True(Host.Tap("OfferButton"));
        Assert.True(Host.Tap("OfferPack2/BuyButton"));
        Host.Wait(1f);
        Assert.Null(Host.Find("OfferPacks"));
        // Once pack 2 is bought, no pack is left, and both the open packs and the offer button are
        // gone.
        Assert.Null(Host.Find("OfferButton"));
    }
}
