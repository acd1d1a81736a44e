// The boosts: used on the target screen before a level, bought with gems, their power-ups in the kitchen, and the
// auto-serve boost in play; then the rules they rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class BoostsTests
{
    /// <summary>
    /// The shared ItemsEconomy instance. The tests set boost stocks and gems through its SET_GET_
    /// properties and read them back to see what a tap spent.
    /// </summary>
    static ItemsEconomy Wallet => ItemsEconomy.instance;

    /// <summary>
    /// Play opens the level map, and the level button opens that level's target screen, where the
    /// boosts sit. Each tap is asserted, so a missing button fails here instead of at a later find.
    /// </summary>
    static void TargetScreen(int level)
    {
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level" + level));
    }

    // The level loaded straight away, with the power-ups the target screen left on or a boost in stock, for the rules.
    static void Load(int level, params string[] savedAsOne)
    {
        Host.Start(null);
        // The keys are written before the scene loads, so they are already in PlayerPrefs when the
        // gameplay scene starts.
        foreach (string key in savedAsOne)
            PlayerPrefs.SetInt(key, 1);
        // Sub-level 1 is the level's first part; initializeData stores it as subLevelNumber 0.
        Wallet.initializeData(level, 1);
        EngineHost.LoadScene("GamePlay");
        // Four seconds is the same settling time the tests give after Play Level.
        Host.Wait(4f);
    }

    [Fact]
    public void ANoBurnBoostIsUsedGivenBackAndUsedAgainThenTheLevelsPattyNeverBurnsTillTheExitClearsIt()
    {
        SavedGame(15, keys: 2);
        // With two in stock the button shows "2", where a boost with no stock shows "+".
        Wallet.SET_GET_TOTAL_BOOST_NO_BURN = 2;
        TargetScreen(15);
        Assert.Equal("2", TextOf("NoBurnBoost/BoostCount/BoostCountText"));

        // Three taps in a row: use (stock 2 to 1, active mark on), give back (count back to 2),
        // then use again. The level starts with the boost on and one left in stock.
        Assert.True(Host.Tap("NoBurnBoost"));
        Assert.Equal(1, Wallet.SET_GET_TOTAL_BOOST_NO_BURN);
        Assert.NotNull(Host.Find("NoBurnBoost/ActiveMark"));
        Assert.True(Host.Tap("NoBurnBoost"));
        Assert.Equal("2", TextOf("NoBurnBoost/BoostCount/BoostCountText"));
        Assert.True(Host.Tap("NoBurnBoost"));

        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        // The power-up chosen on the target screen appears in the kitchen's PowerUps bar.
        Assert.NotNull(Host.Find("PowerUps/NoBurnBoost"));
        Assert.True(Host.Tap("Patty"));
        Host.Wait(12f);   // cooked after 4 s, burnt 6 s later without the boost
        // Twelve seconds is past 4 + 6 = 10 s, so without the power-up the patty would be burnt.
        Assert.Equal("PattyCooked", SpriteOf("PattyStove1/Patty(Clone)/Look"));

        Host.Key("Escape");
        Host.Wait(0.5f);
        Assert.True(Host.Tap("ExitDialogue/YesButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        // Leaving through the exit dialogue resets the power-up key to 0, but the spent boost is
        // not returned: the stock stays at 1.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.autoOfStoves, 0));
        Assert.Equal(1, Wallet.SET_GET_TOTAL_BOOST_NO_BURN);
    }

    [Fact]
    public void WithNoneInStockTheGemsBuyOneAndUseItAndWithoutTheGemsTheShopOpens()
    {
        SavedGame(15, keys: 2);
        // No instant-cook boost is in stock, so a tap opens the buy dialogue instead of using one.
        Wallet.SET_GET_TOTAL_GEMS_OF_GAME = 15;
        TargetScreen(15);

        Assert.True(Host.Tap("InstantCookBoost"));
        Host.Wait(0.5f);
        Assert.Equal("Instant Cook: food cooks as soon as it is on the stove.", TextOf("BoostBuyDialogue/BuyInfoText"));
        Assert.Equal("10", TextOf("BoostBuyDialogue/PriceText"));
        // Buying takes 10 of the 15 gems and uses the boost at once. The stock stays 0, the
        // power-up key becomes 1 and the dialogue closes.
        Assert.True(Host.Tap("BuyBoostButton"));
        Host.Wait(0.5f);
        Assert.Equal(5, Wallet.SET_GET_TOTAL_GEMS_OF_GAME);
        Assert.Equal("5", TextOf("GemsText"));
        Assert.Equal((0, 1), (Wallet.SET_GET_TOTAL_BOOST_INSTANT_COOK, PlayerPrefs.GetInt(GameConstants.instantOfStoves)));
        Assert.NotNull(Host.Find("InstantCookBoost/ActiveMark"));
        Assert.Null(Host.Find("Popups"));

        // With 5 gems left the dialogue shows the shortfall instead of a buy. Its gems button
        // leads to the shop without taking any gems.
        Assert.True(Host.Tap("DoubleCoinsBoost"));
        Host.Wait(0.5f);
        Assert.Equal("Need 5", TextOf("BoostBuyDialogue/InformationPart/InformationText"));
        Assert.True(Host.Tap("BuyGemsButton"));
        Host.Wait(0.5f);
        Assert.NotNull(Host.Find("Popups/ShopDialogue"));
        Assert.Equal(5, Wallet.SET_GET_TOTAL_GEMS_OF_GAME);
    }

    [Fact]
    public void WithoutGemsTheAutoServeBuyOpensTheShopAndClosingItGoesBackToTheLevel()
    {
        SavedGame(19, keys: 3);
        TargetScreen(19);
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        // The task text is read before any dialogue opens, to compare with it after they close.
        string customersLeft = TextOf("TaskText");

        Assert.True(Host.Tap("AutoServeBoost"));
        // The auto-serve boost is bought inside the kitchen, and with no gems set the dialogue
        // asks for 10.
        Assert.Equal("Need 10", TextOf("BoostBuyDialogue/InformationPart/InformationText"));
        Assert.True(Host.Tap("BuyGemsButton"));
        Host.Wait(1f);
        Assert.True(Host.Tap("ShopDialogue/CloseButton"));
        Host.Wait(1f);
        // Closing the shop takes down every popup and sets time back to normal speed.
        Assert.Null(Host.Find("Popups"));
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Host.Find("GamePlayUI"));
        // Right after closing, the task text has not moved; within 20 s it does, so play really
        // resumed.
        Assert.Equal(customersLeft, TextOf("TaskText"));
        Assert.True(WaitFor(() => TextOf("TaskText") != customersLeft, 20f));   // the customers keep coming
    }

    [Fact]
    public void EachBoostUnlocksAtItsLevelAndTheTutorialPointsAtItTheFirstTime()
    {
        SavedGame(10, keys: 1);
        TargetScreen(10);
        // At level 10 no-burn is unlocked: white, with "+" for an empty stock. On this first visit
        // the tutorial hand sits exactly over it.
        Assert.Equal(Color.white, Host.Find("NoBurnBoost").GetComponent<Image>().color);
        Assert.Equal("+", TextOf("NoBurnBoost/BoostCount/BoostCountText"));
        Assert.NotNull(Host.Find("Tutorial/Hand"));
        Assert.Equal(Host.Find("NoBurnBoost").transform.position, Host.Find("Tutorial/Hand").transform.position);

        // Each locked boost is paired with the level that unlocks it. It is gray, has no count,
        // and a tap only shows the unlock text; the first such tap also removes the tutorial hand.
        foreach (var (boost, level) in new[] { ("InstantCookBoost", 12), ("HappyCustomersBoost", 14), ("DoubleCoinsBoost", 15) })
        {
            Assert.Equal(Color.gray, Host.Find(boost).GetComponent<Image>().color);
            Assert.Null(Host.Find(boost + "/BoostCount"));
            Assert.True(Host.Tap(boost));
            Assert.Null(Host.Find("Tutorial/Hand"));
            Assert.Equal("Unlocks at Level " + level, TextOf("BoostInfoDialogue/InfoText"));
            Assert.True(Host.Tap("BoostInfoDialogue/CloseButton"));
            Host.Wait(0.5f);
        }
        Assert.Null(Host.Find("Popups"));
    }

    [Fact]
    public void EachBoostInStockIsUsedAndGivenBackUnderItsOwnCountAndPowerUp()
    {
        SavedGame(15, keys: 2);
        var boosts = new[]
        {
            ("NoBurnBoost", GameConstants.numberOfNoBurnBoosts, GameConstants.autoOfStoves),
            ("InstantCookBoost", GameConstants.numberOfInstantCookBoosts, GameConstants.instantOfStoves),
            ("HappyCustomersBoost", GameConstants.numberOfCustomerBoosts, GameConstants.autoOfCustomer),
            ("DoubleCoinsBoost", GameConstants.numberOfDoubleCoinsBoosts, GameConstants.doubleCoins),
        };
        // A stock of one for each boost, written straight to PlayerPrefs.
        foreach (var (_, count, _) in boosts)
            PlayerPrefs.SetInt(count, 1);
        TargetScreen(15);
        // The first pass uses each boost (stock 0, power-up 1); the second gives each back (stock
        // 1, power-up 0). Each pair of keys is read right after its own tap.
        foreach (var (boost, count, powerUp) in boosts)
        {
            Assert.True(Host.Tap(boost));
            Assert.Equal((0, 1), (PlayerPrefs.GetInt(count), PlayerPrefs.GetInt(powerUp)));
        }
        foreach (var (boost, count, powerUp) in boosts)
        {
            Assert.True(Host.Tap(boost));
            Assert.Equal((1, 0), (PlayerPrefs.GetInt(count), PlayerPrefs.GetInt(powerUp)));
        }
        Assert.Null(Host.Find("Popups"));
    }

    [Fact]
    public void ThePowerUpsCookAtOnceNeverBurnStopThePatienceAndDoubleTheCoins()
    {
        // All four power-up keys are saved as on, the state the target screen leaves when these
        // boosts are chosen.
        Load(15, GameConstants.autoOfStoves, GameConstants.instantOfStoves, GameConstants.autoOfCustomer, GameConstants.doubleCoins);
        foreach (string image in new[] { "HappyCustomersBoost", "NoBurnBoost", "InstantCookBoost", "DoubleCoinsBoost" })
            Assert.NotNull(Host.Find("PowerUps/" + image));

        Assert.True(Host.Tap("Patty"));
        Host.Wait(0.5f);
        // Instant cook: the patty is already cooked half a second after it is placed.
        Assert.Equal("PattyCooked", SpriteOf("PattyStove1/Patty(Clone)/Look"));
        Host.Wait(10f);
        // No burn: ten seconds later the patty is still only cooked.
        Assert.Equal("PattyCooked", SpriteOf("PattyStove1/Patty(Clone)/Look"));
        // Happy customers: the first customer's patience bar is still full.
        Assert.Equal(1f, Host.Find("Customer1/PatienceBar/Patience").GetComponent<Image>().fillAmount);

        int wallet = Wallet.SET_GET_TOTAL_COINS_OF_GAME;
        Assert.True(Host.Tap("PattyStove1/Patty(Clone)"));
        Assert.True(Host.Tap("BurgerPlate1"));
        Host.Wait(1.2f);
        Assert.Equal("+8", TextOf("Customer1/CoinsText"));   // what the dish pays; the wallet gets it twice
        // Double coins: the customer shows 8, but the wallet rises by 16.
        Assert.Equal(wallet + 16, Wallet.SET_GET_TOTAL_COINS_OF_GAME);
    }

    [Fact]
    public void AutoServeOpensAtLevel18AndBoughtWithGemsOrFromStockServesAReadyPlate()
    {
        // Each Load restarts through Host.Start and loads the level anew. At level 18 a tap still
        // shows only the unlock text.
        Load(18);
        Assert.True(Host.Tap("AutoServeBoost"));
        Assert.Equal("Unlocks at Level 18", TextOf("BoostInfoDialogue/InfoText"));

        // At level 19 with one in stock, a tap uses it with no dialogue: stock 0 and the active
        // glow shows.
        Load(19, GameConstants.numberOfAutoServeCustomerBoosts);
        Assert.True(Host.Tap("AutoServeBoost"));
        Assert.Equal(0, Wallet.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER);
        Assert.NotNull(Host.Find("AutoServeBoost/ActiveGlow"));
        Assert.Null(Host.Find("Popups"));

        Load(19);
        // Without stock, 10 gems buy it exactly, leaving 0.
        Wallet.SET_GET_TOTAL_GEMS_OF_GAME = 10;
        Assert.True(Host.Tap("AutoServeBoost"));
        Assert.True(Host.Tap("BuyBoostButton"));
        Assert.Equal(0, Wallet.SET_GET_TOTAL_GEMS_OF_GAME);
        Assert.NotNull(Host.Find("AutoServeBoost/ActiveGlow"));

        // Customer 1 orders a fish with lettuce and sauce: the plate goes to them without a tap.
        Assert.True(Host.Tap("Fish"));
        Host.Wait(4.3f);
        Assert.True(Host.Tap("FishStove1/Fish(Clone)"));
        Assert.True(Host.Tap("Lettuce"));
        Assert.True(Host.Tap("Sauce"));
        Host.Wait(2f);
        // The target counts one dish and the fish plate is empty, although the plate was never
        // tapped.
        Assert.Equal("1", TextOf("TargetBar/TargetText"));
        Assert.Null(Host.Find("FishPlate1/Items/Fish(Clone)"));
    }
}
