// World 3's kitchen ("GamePlay Little Inida", levels 41-80): level 41's tutorial after the download, a later level with
// every add-on, the way back to the menu; then its own rules: the syrup, the paratha plate, the machine and the tandoor.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;
using static TutorialTests;

/// <summary>
/// Plays World 3's kitchen scene through the engine host the way a player would, by tapping named
/// objects and waiting fixed numbers of seconds. ToLittleIndia, ThroughTheDoors and PlayFromMap
/// walk in from the menu, while Load jumps straight into the scene. Both then set the level 41
/// tutorial flags so later levels play without the hand. Cook, Syrup and Serve turn an order id
/// into taps, and PlayToTheEnd repeats Serve for waiting customers until a popup appears. The xUnit
/// collection "engine" keeps these tests from running in parallel with others in that collection.
/// </summary>
[Collection("engine")]
public class World3Tests
{
    /// <summary>
    /// Compared exactly against EngineHost.currentScene, so it must match the scene's name as
    /// written, misspelling included.
    /// </summary>
    const string scene = "GamePlay Little Inida";

    // From the main screen to the map of Little India, with level 41's download done.
    static void ToLittleIndia(int level)
    {
        // Integer division: level 41 gives 40 / 5 = 8, levels 43 and 44 also give 8, and level 61
        // gives 12.
        SavedGame(level, (level - 1) / 5);
        Assert.True(Host.Tap("PlayButton"));
        ThroughTheDoors();
        Assert.True(Host.Tap("Level" + level));
        // The first tap on a level only opens the download dialogue, so callers must tap the level
        // again after the 3-second wait.
        Assert.NotNull(Host.Find("DownloadDialogue"));
        Host.Wait(3f);
    }

    // The level map opens on the first world; its doors lead to the third.
    static void ThroughTheDoors()
    {
        Assert.True(Host.Tap("NewWorldButton1"));
        Host.Wait(6f);
        // The second door is only tapped after the 6-second wait, which lets the move started by
        // the first door finish.
        Assert.True(Host.Tap("NewWorldButton2"));
        Host.Wait(6f);
    }

    // A player past level 41 has played its tutorial.
    static void PlayedLevel41()
    {
        // The level 41 test skips this, so its hand appears; every other test sets all ten keys to
        // 1 before playing.
        string[] played = { GameConstants.jalaibiToturial, GameConstants.jalaibiStoveToturial, GameConstants.sheeraPlateToturial,
            GameConstants.jalaibiPlateToturial, GameConstants.prathaToturial, GameConstants.prathaPaneToturial, GameConstants.kababToturial,
            GameConstants.kababPaneToturial, GameConstants.prathaPlateToturial, GameConstants.sugerCaneGlassToturial };
        foreach (string key in played)
            PlayerPrefs.SetInt(key, 1);
    }

    /// <summary>
    /// Takes the full menu path, including the download, and returns the scene's GameManager once
    /// the 4-second load wait has passed.
    /// </summary>
    static GameManager PlayFromMap(int level)
    {
        ToLittleIndia(level);
        PlayedLevel41();
        Assert.True(Host.Tap("Level" + level));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        Assert.Equal(scene, EngineHost.currentScene);
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Skips the menu and download by loading the scene directly, then marks the tutorial as
    /// played.
    /// </summary>
    static GameManager Load(int level)
    {
        GameManager gm = GamePlayTests.Load(level, scene);
        PlayedLevel41();
        return gm;
    }

    // Raw food to its first stove; once cooked, tapped on to its plate (a jalebi to the syrup first).
    static void Cook(string food)
    {
        Assert.True(Host.Tap(food));
        Host.Wait(4.5f);
        // The cooked item is looked up by its clone under the first stove, for example
        // "PrathaStove1/Pratha(Clone)"; the 4.5-second wait must cover the cooking time.
        Assert.True(Host.Tap(food + "Stove1/" + food + "(Clone)"));
    }

    // A jalebi cooked, soaked in the syrup, then on its plate.
    static void Syrup()
    {
        Cook("Jalaibi");
        // The 3.5 seconds must outlast ItemsEconomy.instance.TIMER_OF_SHEERA, because the soak
        // test shows that a tap made earlier leaves the jalebi in the syrup.
        Host.Wait(3.5f);
        Assert.True(Host.Tap("SheeraPlate1"));
    }

    // What a player does for an order id of world 3; whether a customer took it.
    static bool Serve(string id)
    {
        // The second character counts the add-ons plus one: "A3_2" gives '3' - '1' = 2 and "A1_2"
        // gives 0.
        int addOns = id[1] - '1';
        string dish;
        switch (id[0])
        {
            case 'A':
                Syrup();
                // Take keeps the fixed order, so one add-on means Kheer only and two means Kheer
                // then GulabJaman.
                new[] { "Kheer", "GulabJaman" }.Take(addOns).ToList().ForEach(a => Assert.True(Host.Tap(a)));
                dish = "JalaibiPlate1";
                break;
            case 'B':
                Cook("Pratha");
                Cook("Kabab");
                new[] { "Raita", "PrathaSalad" }.Take(addOns).ToList().ForEach(a => Assert.True(Host.Tap(a)));
                dish = "PrathaPlate1";
                break;
            // The machine pours glasses without any tap, so nothing needs making here.
            case 'C':
                dish = "SugerCaneGlassHolder1/SugerCaneGlass(Clone)";
                break;
            // Any other letter, such as D in level 61, is naan, baked by a tap on the tandoor.
            default:
                Assert.True(Host.Tap("Tandoor"));
                dish = "NanHolder1/Nan(Clone)";
                break;
        }
        // Waits up to 6 seconds, because naan and glasses appear on their own after a delay.
        Assert.True(WaitFor(() => Host.Find(dish) != null, 6f));
        // The reference is taken before the tap so the flag can be read from the same component
        // straight after it.
        OrderServingScript item = Host.Find(dish).GetComponent<OrderServingScript>();
        Assert.True(Host.Tap(dish));
        bool taken = item.isSentToCustomer;
        Host.Wait(0.5f);
        return taken;
    }

    // Serves whoever waits, order by order, until a dialogue ends the level; the orders customers took.
    static string PlayToTheEnd()
    {
        CustomerManager customers = Host.Find("CustomerManager").GetComponent<CustomerManager>();
        // Yields the first order of any waiting customer, skipping "Garbage_Customer", or null
        // when no such order exists.
        Func<string> next = () => customers.customerOnTableList.Where(c => c.isWaiting).SelectMany(c => c.orderID).FirstOrDefault(o => o != "Garbage_Customer");
        string served = "";
        // Each round waits up to 10 seconds for a popup or an order; the loop ends on a popup or
        // on a timeout.
        while (WaitFor(() => Host.Find("Popups") != null || next() != null, 10f) && Host.Find("Popups") == null)
        {
            string id = next();
            // Builds a space-separated list such as "A3_2 B2_2 ", which the tests search with
            // Contains.
            served += Serve(id) ? id + " " : "";
        }
        // Leaves time for the end screen to appear before callers read it.
        Host.Wait(4f);
        return served;
    }

    [Fact]
    public void Level41AfterTheDownloadFollowsTheHandThroughJalebiParathaAndSugarCaneToTheCompleteScreen()
    {
        ToLittleIndia(41);
        Assert.True(Host.Tap("Level41"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Assert.True(WaitFor(() => EngineHost.currentScene == scene && Host.Find("Tutorial/Hand") != null, 6f));
        Assert.Equal(scene, EngineHost.currentScene);
        Assert.NotNull(Host.Find("IndianTable"));
        // The tap fails because the tutorial lets only the pointed-at object respond.
        Assert.False(Host.Tap("Pratha"));   // only what the hand points at

        Follow("Tap to Cook.", "Jalaibi", "Jalaibi");
        Follow("Tap on cooked item", "JalaibiStove1", "JalaibiStove1/Jalaibi(Clone)");
        Follow("Tap on sugar syrup", "SheeraPlate1", "SheeraPlate1");
        Follow("Tap on plate", "JalaibiPlate1", "JalaibiPlate1");
        Follow("Tap to Cook", "Pratha", "Pratha", 2);
        Host.Wait(12f);   // a slow new player: nothing burns on level 41
        Follow("Tap on cooked item", "PrathaStove1", "PrathaStove1/Pratha(Clone)", 2);
        Follow("Tap to Cook", "Kabab", "Kabab", 2);
        Follow("Tap on cooked item", "KababStove1", "KababStove1/Kabab(Clone)", 2);
        Follow("Tap on Plate", "PrathaPlate1", "PrathaPlate1", 2);
        Follow("Tap on Glass", "SugerCaneGlassHolder1", "SugerCaneGlassHolder1/SugerCaneGlass(Clone)", 2);

        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 10f));
        Assert.Equal("Level 41 - 1", TextOf("LevelComplete/LevelText"));
        // The key is GameConstants.levelNumber with 42 appended; completing level 41 sets it to 1.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 42));
    }

    [Fact]
    public void Level61ServesJalebiParathaSugarCaneAndNaanWithEveryAddOnAndEndsComplete()
    {
        GameManager gm = PlayFromMap(61);
        // unlockItemNumber holds indexes into unlockItemsbyLevel, so this checks the order in
        // which add-ons were unlocked.
        Assert.Equal(new[] { "Tandoor", "Kheer", "Raita", "GulabJaman", "PrathaSalad" }, gm.unlockItemNumber.Select(i => gm.unlockItemsbyLevel[i].name));
        Assert.All(gm.unlockItemsbyLevel, item => Assert.True(item.activeSelf));
        int wallet = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;

        string served = PlayToTheEnd();
        // These ids need every add-on, because their second digit is 3 for jalebi and paratha.
        Assert.All(new[] { "A3_2", "B2_2", "B3_2", "C1_2", "D1_2" }, id => Assert.Contains(id, served));
        Assert.Equal("Level 61 - 1", TextOf("LevelComplete/LevelText"));
        Assert.True(gm.currentCoins >= gm.targetLCoins);
        // The total must have grown by at least the coins earned in this level.
        Assert.True(ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME >= wallet + gm.currentCoins);
    }

    [Fact]
    public void NextExitAndHomeGoBackToTheMenuAndOnToTheNextLevel()
    {
        PlayFromMap(43);
        PlayToTheEnd();
        Assert.Equal("Level 43 - 1", TextOf("LevelComplete/LevelText"));
        Assert.True(Host.Tap("NextButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        ThroughTheDoors();
        // Finishing level 43 changes level 44's map sprite.
        Assert.Equal("UnlockStone", SpriteOf("WorldMap2/Level44"));

        Assert.True(Host.Tap("Level44"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        Assert.Equal((scene, 44), (EngineHost.currentScene, Host.Find("GameManager").GetComponent<GameManager>().levelNumber));
        int energy = ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;
        Assert.True(Host.Tap("PauseButton"));
        Host.Wait(0.5f);
        Assert.True(Host.Tap("ExitButton"));
        Host.Wait(0.5f);
        Assert.True(Host.Tap("ExitDialogue/YesButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        // Leaving a level through pause and exit costs exactly one energy.
        Assert.Equal(energy - 1, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);

        // Level 44 again with nobody served: out of time, no more time, and the failed level's Home.
        Assert.True(Host.Tap("PlayButton"));
        ThroughTheDoors();
        Assert.True(Host.Tap("Level44"));
        Assert.True(Host.Tap("PlayLevelButton"));
        // Nothing is served, so the timer must run out within the 180-second ceiling.
        Assert.True(WaitFor(() => Host.Find("WarningDialogue") != null, 180f));
        Host.Wait(2f);
        Assert.Equal("Out of Time!", TextOf("WarningHeading"));
        // Declining more time leads to the failed-level screen.
        Assert.True(Host.Tap("WarningDialogue/NoButton"));
        Host.Wait(1f);
        Assert.Equal("Level 44 - 1", TextOf("LevelFailed/LevelText"));
        Assert.True(Host.Tap("LevelFailed/HomeButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        Assert.NotNull(Host.Find("MainScreen/PlayButton"));
    }

    // ---- The rules ----

    // The level that opens an add-on shows its step once the dish is ready for it.
    [Theory]
    [InlineData(46, "Jalaibi", "Tap on Ice Cream", "Kheer", 1)]
    [InlineData(47, "Pratha", "Tap on Raita", "Raita", 2)]
    [InlineData(50, "Jalaibi Kheer", "Tap on Brownie", "GulabJaman", 1)]
    [InlineData(52, "Pratha Kabab Raita", "Tap on Salad", "PrathaSalad", 2)]
    public void TheLevelThatOpensAnAddOnShowsItsStep(int level, string made, string text, string addOn, int bar)
    {
        Load(level);
        foreach (string item in made.Split(' '))
        {
            // "Jalaibi" goes through the syrup, paratha and kabab are cooked, and any other word
            // is an add-on that is simply tapped.
            if (item == "Jalaibi")
                Syrup();
            else if (item == "Pratha" || item == "Kabab")
                Cook(item);
            else
                Assert.True(Host.Tap(item));
        }
        Follow(text, addOn, addOn, bar);
    }

    [Fact]
    public void AJalebiSoaksInTheSyrupForItsTimeBeforeItsPlateTakesIt()
    {
        Load(42);
        // The tap itself succeeds, but with no jalebi soaking, nothing moves to the plate.
        Assert.True(Host.Tap("SheeraPlate1"));   // empty: nothing to take
        Assert.Equal(0, Host.Find("JalaibiPlate1/Items").transform.childCount);

        Cook("Jalaibi");
        Assert.Equal("JalaibiInSheera", SpriteOf("SheeraPlate1/Items/Jalaibi(Clone)"));
        // Half a second before the soak ends, the syrup still holds the jalebi.
        Host.Wait(ItemsEconomy.instance.TIMER_OF_SHEERA - 0.5f);
        Assert.True(Host.Tap("SheeraPlate1"));
        Assert.NotNull(Host.Find("SheeraPlate1/Items/Jalaibi(Clone)"));

        // A second jalebi waits on its stove while the syrup is taken.
        Cook("Jalaibi");
        // The syrup is occupied, so the new jalebi stays on its stove.
        Assert.NotNull(Host.Find("JalaibiStove1/Jalaibi(Clone)"));
        Assert.True(Host.Tap("SheeraPlate1"));
        JalaibiPlate plate = Host.Find("JalaibiPlate1").GetComponent<JalaibiPlate>();
        // Taking the soaked jalebi sets a single-jalebi order id and a price of 8.
        Assert.Equal(("A1_2", 8), (plate.idOfProduct, plate.priceOfServingItem));
        // Once the syrup is free, the waiting jalebi can move in.
        Assert.True(Host.Tap("JalaibiStove1/Jalaibi(Clone)"));
        Assert.NotNull(Host.Find("SheeraPlate1/Items/Jalaibi(Clone)"));
    }

    [Fact]
    public void TheParathaPlateTakesItsAddOnsAndServesOnlyWithParathaAndKabab()
    {
        Load(47);   // its first customer orders paratha and kabab with raita
        Cook("Pratha");
        Assert.NotNull(Host.Find("PrathaPlate1/Items/Pratha(Clone)"));
        // With paratha alone the plate has no id, so the raita tap is refused.
        Assert.Equal("", Host.Find("PrathaPlate1").GetComponent<PrathaPlate>().idOfProduct);   // no order without kabab
        Assert.True(Host.Tap("Raita"));
        Assert.Null(Host.Find("PrathaPlate1/Items/Raita(Clone)"));

        Cook("Kabab");
        Assert.Equal("B1_2", Host.Find("PrathaPlate1").GetComponent<PrathaPlate>().idOfProduct);
        Assert.True(Host.Tap("Raita"));
        Assert.NotNull(Host.Find("PrathaPlate1/Items/Raita(Clone)"));
        Assert.True(Host.Tap("PrathaPlate1"));
        Host.Wait(1f);
        // Serving the plate removes the customer's first order.
        Assert.Null(Host.Find("Customer1/OrderBox/Order1"));
        Assert.Equal(12, Host.Find("GameManager").GetComponent<GameManager>().currentCoins);   // paratha 5, kabab 4, raita 3
    }

    [Fact]
    public void TheSugarCaneMachinePoursOnItsOwnAndTheTandoorBakesNaanWhenTapped()
    {
        GameManager gm = Load(44);   // its first customer orders naan
        Assert.True(WaitFor(() => Host.Find("SugerCaneGlassHolder1/SugerCaneGlass(Clone)") != null, 2f));
        Host.Wait(10f);
        // Only one glass exists after 10 seconds, so the machine does not pour again while a glass
        // is waiting.
        Assert.Single(EngineHost.allGameObjects, g => g != null && g.name == "SugerCaneGlass(Clone)");   // one a round, until served

        Assert.Null(Host.Find("NanHolder1/Nan(Clone)"));
        Assert.True(Host.Tap("Tandoor"));
        Host.Wait(ItemsEconomy.instance.TIMER_OF_TANDOOR - 0.5f);
        // Half a second before TIMER_OF_TANDOOR, the naan is not there yet.
        Assert.Null(Host.Find("NanHolder1/Nan(Clone)"));
        // The tap is the condition, so it is retried until the naan exists and takes it, or until
        // 2 seconds pass.
        Assert.True(WaitFor(() => Host.Tap("NanHolder1/Nan(Clone)"), 2f));
        Host.Wait(1f);
        // Serving the naan to the first customer brings the level's coins to 6.
        Assert.Equal(6, gm.currentCoins);
    }
}
