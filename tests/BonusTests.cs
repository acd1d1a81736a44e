// Bonus levels (the map's bonus button, the objective screen, the level that counts until three marks end it) and side
// targets that fail a level once; played from the main menu, then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Screen;

/// <summary>
/// xUnit runs the tests of one collection one after another, which these tests need because
/// EngineHost, PlayerPrefs, Time and ItemsEconomy.instance hold static state.
/// </summary>
[Collection("engine")]
public class BonusTests
{
    /// <summary>
    /// Both read the singleton's totals anew at each use, so a value taken before an action can be
    /// compared with one taken after.
    /// </summary>
    static int Gems => ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
    static int Energy => ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;

    /// <summary>
    /// Each Tap result is asserted, so a tap that returns false fails the test at that step rather
    /// than at a later check.
    /// </summary>
    static void OpenBonusLevel1()
    {
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("NewWorldButton1"));
        Host.Wait(6f);
        Assert.True(Host.Tap("BonusButton"));
        Assert.True(Host.Tap("BonusLevel1"));
    }

    // A level loaded straight away, for the rules.
    static GameManager Load(int level, int bonus)
    {
        Host.Start(null);
        // Tests pass 1 here for bonus levels and 0 for the side-target levels.
        PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, bonus);
        ItemsEconomy.instance.initializeData(level, 1);
        // EngineHost.LoadScene builds the scene at once, unlike Application.LoadLevel, which waits
        // for the next Step.
        EngineHost.LoadScene("GamePlay");
        Host.Wait(4f);
        // Clearing the events here means the Assert.Single checks below count only events raised
        // by the test's own actions.
        CustomAnalytics.events.Clear();
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    static string Marks(string name)
    {
        // Reads the sprites of NameMarks/Name1 to Name3 and joins them with spaces, e.g.
        // "iconTrash_off iconTrash_off TrashOn" for Trash after two marks.
        return string.Join(" ", Enumerable.Range(1, 3).Select(i => SpriteOf(name + "Marks/" + name + i)));
    }

    static void Burn(string food, string stove)
    {
        // In the first test each call adds one trash mark; the third call ends the bonus level.
        Assert.True(Host.Tap(food));
        Host.Wait(11f);
        Assert.True(Host.Tap(stove + "/" + food + "(Clone)"));
        Host.Wait(1f);
    }

    [Fact]
    public void ABonusLevelCountsUntilThreeItemsInTheTrashThenItsLevelOverGoesToTheMapAndTheNextPlayCostsGems()
    {
        SavedGame(42, 8);
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 10;
        OpenBonusLevel1();
        Assert.Equal("PlayForEnergy", SpriteOf("BonusPlayButton"));
        Assert.True(Host.Tap("BonusPlayButton"));
        Host.Wait(4f);
        // The first play shows PlayForEnergy and leaves the 10 gems untouched.
        Assert.Equal((4, 10), (Energy, Gems));
        Assert.Equal("Bonus Level", TextOf("BonusLevelHeader/BonusLevelText"));
        Assert.Equal("0", TextOf("TargetBar/BonusTargetText"));
        Assert.Null(Host.Find("TargetBar/TargetText"));
        Assert.Equal("--", TextOf("TaskText"));

        Burn("Patty", "PattyStove1");
        Burn("Fish", "FishStove1");
        Assert.Equal("iconTrash_off iconTrash_off TrashOn", Marks("Trash"));
        Assert.Null(Host.Find("LevelOver"));
        Burn("Patty", "PattyStove1");
        // Both read 0 here; the theory below shows TargetText following thumbsUp and GemsText
        // following the coins.
        Assert.Equal("0", TextOf("LevelOver/TargetText"));
        Assert.Equal("0", TextOf("LevelOver/GemsText"));

        Assert.True(Host.Tap("LevelOver/NextButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        // Leaving through the level over screen must hand the menu a timeScale of 1, or the menu's
        // timed steps would stall.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.Tap("NewWorldButton1"));
        Host.Wait(6f);
        Assert.True(Host.Tap("BonusButton"));
        Assert.True(Host.Tap("BonusLevel1"));
        Assert.Equal("PlayForGems", SpriteOf("BonusPlayButton"));
        Assert.True(Host.Tap("BonusPlayButton"));
        Host.Wait(4f);
        // Gems went from 10 to 5 while energy stayed 4: the second play costs five gems and no
        // energy.
        Assert.Equal((4, 5), (Energy, Gems));
        Assert.NotNull(Host.Find("BonusLevelHeader"));
    }

    [Fact]
    public void WithoutFiveGemsTheBonusLevelsPlayButtonOpensItsShop()
    {
        SavedGame(42, 8);
        // With this flag already set, the first play asks for gems, as the second play did in the
        // test above.
        PlayerPrefs.SetInt(GameConstants.gemsForBunusLevelPlay, 1);
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 3;
        OpenBonusLevel1();
        Assert.Equal("PlayForGems", SpriteOf("BonusPlayButton"));
        Assert.True(Host.Tap("BonusPlayButton"));
        Host.Wait(1f);

        Assert.NotNull(Host.Find("Popups/ShopDialogue"));
        Assert.Null(Host.Find("ObjectiveScreen"));
        Assert.Equal("Main Menu", EngineHost.currentScene);
        // Three gems are fewer than the five a play costs, so the shop opens and none are taken.
        Assert.Equal(3, Gems);
    }

    [Fact]
    public void BurningAPattyAndAFishOnANoBurnLevelFailsItOnceWithItsMarkForOneEnergy()
    {
        SavedGame(18, 3);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level18"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        Assert.Equal("NoBurn", SpriteOf("TargetBar/SideTarget"));
        CustomAnalytics.events.Clear();

        Assert.True(Host.Tap("Patty"));
        Assert.True(Host.Tap("Fish"));
        Host.Wait(17f);

        Assert.Equal("NoBurn", SpriteOf("LevelFailed/SideTarget"));
        // This Assert.Single overload counts the elements equal to the string, so two burns must
        // give exactly one failure event.
        Assert.Single(CustomAnalytics.events, "level_failed 18 0");
        Assert.Equal(4, Energy);
    }

    [Theory]
    [InlineData("Trash", 2500, 10)]
    [InlineData("AngryCustomer", 999, 0)]
    public void ThreeMarksOfAKindEndTheBonusLevelWithFiveGemsForEach1000Coins(string mark, int coins, int gems)
    {
        GameManager gm = Load(20, 1);
        gm.currentCoins = coins;
        gm.thumbsUp = 7;
        int wallet = Gems;
        for (int i = 1; i <= 3; i++)
        {
            Assert.Null(Host.Find("LevelOver"));
            if (mark == "Trash")
                gm.cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
            else
                gm.customerManager.customerIsAngry(ItemsEconomy.instance.customerAngryStatusNumber);
        }
        // Each mark turns its image off, so after three all read icon…_off; after two, in the
        // first test, the third still reads TrashOn.
        Assert.Equal("iconTrash_off iconTrash_off iconTrash_off".Replace("Trash", mark), Marks(mark));
        Host.Wait(120f);

        Assert.Equal("7", TextOf("LevelOver/TargetText"));
        Assert.Equal(gems.ToString(), TextOf("LevelOver/GemsText"));
        Assert.Equal(wallet + gems, Gems);
        // Even when a bonus level ends it raises exactly one level_failed event.
        Assert.Single(CustomAnalytics.events, e => e.StartsWith("level_failed"));
        Assert.Null(Host.Find("WarningDialogue"));
    }

    // Seen in play: the third burnt item and the third angry customer came in the same second, and the level ended twice.
    [Fact]
    public void ThreeTrashMarksAndThreeAngryCustomersTogetherEndTheBonusLevelOnce()
    {
        GameManager gm = Load(20, 1);
        gm.currentCoins = 1000;
        int wallet = Gems;
        // Both kinds of mark are interleaved with no wait between them, so the third of each
        // arrives before any frame runs.
        for (int i = 1; i <= 3; i++)
        {
            gm.cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
            gm.customerManager.customerIsAngry(ItemsEconomy.instance.customerAngryStatusNumber);
        }
        Host.Wait(1f);

        // With 1000 coins one ending pays 5 gems; a second ending would have made it 10.
        Assert.Equal(wallet + 5, Gems);
        Assert.Single(CustomAnalytics.events, e => e.StartsWith("level_failed"));
    }

    [Theory]
    [InlineData(18, 1, 2, "NoBurn")]
    [InlineData(8, 2, 3, "NoDispose")]
    [InlineData(13, 3, 1, "NoAngryCustomer")]
    public void ASideTargetBrokenTwiceFailsTheLevelOnceAndOtherBreaksDoNotFailIt(int level, int side, int other, string sprite)
    {
        GameManager gm = Load(level, 0);
        int energy = Energy;
        bool broke = false;
        // The values 1, 2 and 3 pick burn, bin or angry customer, and the same number is passed on
        // as the call's argument.
        foreach (int broken in new[] { other, side, other, side })
        {
            if (broken == 1)
                gm.stoveManager.itemIsBurnt(broken);
            else if (broken == 2)
                gm.cookingItemManager.itemIsInBin(broken);
            else
                gm.customerManager.customerIsAngry(broken);
            Host.Wait(1f);
            broke |= broken == side;
            // sideTargetStatus stays false through the first, other break, turns true on the first
            // side break and stays true after it.
            Assert.Equal(broke, gm.sideTargetStatus);
        }
        Host.Wait(5f);

        Assert.Equal(sprite, SpriteOf("LevelFailed/SideTarget"));
        Assert.Single(CustomAnalytics.events, "level_failed " + level + " 0");
        // Two side breaks still take a single energy.
        Assert.Equal(energy - 1, Energy);
    }

    [Fact]
    public void KeptTheSideTargetTheLevelCompletesAsUsual()
    {
        GameManager gm = Load(18, 0);
        // On level 18 the side target is NoBurn, so putting an item in the bin must not break it.
        gm.cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
        gm.currentCoins = 50;
        // With 50 coins set, the level is expected to show LevelComplete within 400 seconds of
        // play.
        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 400f));
        Assert.False(gm.sideTargetStatus);
        Assert.Null(Host.Find("LevelFailed"));
    }
}
