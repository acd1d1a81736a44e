// World 2's kitchen ("GamePlay", levels 81-100): the level-81 tutorial and a later level played from the main menu;
// then the rules of this world that differ from world 0's.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class World2Tests
{
    // A saved game with level 80 done and the levels of world 2 before this one, then the maps to world 2,
    // the bundle's download (once), the level and its target screen's play.
    static GameManager PlayFromMap(int level, int keys)
    {
        // The save sets the level and the keys that open its maps.
        SavedGame(level, keys);
        Assert.True(Host.Tap("PlayButton"));
        // Three doors lead from the first map to world 2's.
        for (int door = 1; door <= 3; door++)
        {
            Assert.True(Host.Tap("NewWorldButton" + door));
            Host.Wait(6f);
        }
        Assert.True(Host.Tap("Level" + level));
        // The first entry to world 2 downloads its bundle; the level is tapped again after the
        // three seconds this takes.
        Assert.NotNull(Host.Find("DownloadDialogue"));
        Host.Wait(3f);
        Assert.True(Host.Tap("Level" + level));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        Assert.Equal("GamePlay", EngineHost.currentScene);
        // Returned so tests can read the level's counters and customers.
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    // The level loaded straight away, for the rules.
    static GameManager Load(int level, int subLevel)
    {
        Host.Start(null);
        // Set before the scene loads, so GamePlay opens at this level and sub-level.
        ItemsEconomy.instance.initializeData(level, subLevel);
        EngineHost.LoadScene("GamePlay");
        Host.Wait(1f);
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    // Once cooked, the food on the first stove of its kind goes onto its plate.
    static void Take(string food, string stove)
    {
        // Polls the stove's item for up to eight seconds before the tap that moves it to the
        // plate.
        Assert.True(WaitFor(() => Host.Find(stove + "/" + food + "(Clone)").GetComponent<CookingItem>().isCooked, 8f));
        Assert.True(Host.Tap(stove + "/" + food + "(Clone)"));
    }

    // What a player does for an order id of world 2.
    static void Serve(string id)
    {
        // The letter picks the dish: A dosa, B poori with bhaji, C lassi, D gol gappa. The digit
        // counts the parts: 2 adds salad or onion, 3 adds sauce too.
        switch (id[0])
        {
            case 'A':
                Assert.True(Host.Tap("Dosa"));
                Take("Dosa", "DosaStove1");
                if (id[1] > '1') Assert.True(Host.Tap("DosaSalad"));
                if (id[1] > '2') Assert.True(Host.Tap("DosaSauce"));
                Assert.True(Host.Tap("DosaPlate1"));
                break;
            case 'B':
                // The onion is cut onto its plate while poori and bhaji cook; a tap on that plate puts it on the poori.
                if (id[1] > '1' && !Host.Find("OnionPlate1").GetComponent<OnionPlate>().isMainItemPlaced)
                    Assert.True(Host.Tap("Onion"));
                Assert.True(Host.Tap("Poori"));
                Assert.True(Host.Tap("Bhaji"));
                Take("Poori", "PooriStove1");
                Take("Bhaji", "BhajiStove1");
                if (id[1] > '1')
                {
                    Assert.True(WaitFor(() => Host.Find("OnionPlate1/Items/Onion(Clone)") != null, 6f));
                    // Tapped once poori and bhaji are both on the poori plate, since the onion
                    // goes on only then.
                    Assert.True(Host.Tap("OnionPlate1"));
                    Assert.NotNull(Host.Find("PooriPlate1/Items/Onion(Clone)"));
                }
                if (id[1] > '2') Assert.True(Host.Tap("PooriSauce"));
                Assert.True(Host.Tap("PooriPlate1"));
                break;
            case 'C':
                Assert.True(WaitFor(() => Host.Tap("LassiHolder1/LassiGlass(Clone)"), 6f));
                break;
            case 'D':
                Assert.True(Host.Tap("GolGappyMaker"));
                Assert.True(WaitFor(() => Host.Tap("GolGappyHolder1/GolGappy(Clone)"), 6f));
                break;
        }
        Host.Wait(0.5f);
    }

    [Fact]
    public void Level81FromTheMenuFollowsTheHandThroughEachDishUntilTheLevelIsComplete()
    {
        PlayFromMap(81, 16);
        // Level 81 is drawn with world 2's background and table.
        Assert.Equal("Background2", SpriteOf("Backgrounds/Background2"));
        Assert.NotNull(Host.Find("Tables/IndianTable"));
        Assert.False(Host.Tap("Poori"));   // only what the hand points at

        TutorialTests.Follow("Tap to Cook.", "Dosa", "Dosa");
        TutorialTests.Follow("Tap on cooked item", "DosaStove1", "DosaStove1/Dosa(Clone)");
        TutorialTests.Follow("Tap on plate", "DosaPlate1", "DosaPlate1");
        // From the poori on, the steps use the second tutorial bar.
        TutorialTests.Follow("Tap to Cook", "Poori", "Poori", 2);
        TutorialTests.Follow("Tap on cooked item", "PooriStove1", "PooriStove1/Poori(Clone)", 2);
        TutorialTests.Follow("Tap to Cook", "Bhaji", "Bhaji", 2);
        TutorialTests.Follow("Tap on cooked item", "BhajiStove1", "BhajiStove1/Bhaji(Clone)", 2);
        TutorialTests.Follow("Tap on Plate", "PooriPlate1", "PooriPlate1", 2);
        TutorialTests.Follow("Tap on Glass", "LassiHolder1", "LassiHolder1/LassiGlass(Clone)");
        TutorialTests.Follow("Tap on side order", "GolGappyMaker", "GolGappyMaker");
        // The gol gappa's tap serves it; its spotlight goes with the level's end.
        Assert.True(WaitFor(() => TutorialTests.Spotlight()?.GetComponent<Image>().sprite.name == "Spotlight on GolGappyHolder1", 10f));
        Assert.Equal("Tap on Plate", TextOf("TutorialBar1/TutorialText"));
        Assert.True(WaitFor(() => Host.Tap("GolGappyHolder1/GolGappy(Clone)"), 1f));
        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 10f));
        Assert.Null(TutorialTests.Spotlight());
        Assert.Equal("Level 81 - 1", TextOf("LevelComplete/LevelText"));
        // Finishing level 81 writes 1 under level 82's key.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 82));
        string[] played = { GameConstants.dosaToturial, GameConstants.dosaStoveToturial, GameConstants.dosaPlateToturial,
            GameConstants.pooriToturial, GameConstants.pooriPaneToturial, GameConstants.bhajiToturial, GameConstants.bhajiPaneToturial,
            GameConstants.pooriPlateToturial, GameConstants.lassiGlassToturial, GameConstants.golGappyMakerClickedToturial,
            GameConstants.golGappyClickedToturial };
        Assert.All(played, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void ALaterLevelServesDosaPooriWithTheirAddOnsLassiAndGolGappaUntilItEnds()
    {
        GameManager gm = PlayFromMap(99, 19);   // 8 customers, 9 dishes to serve
        CustomerManager customers = gm.customerManager;
        int wallet = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        // The first order of any waiting customer. Served orders read "Garbage_Customer", as the
        // poori-plate rule below shows, so they are skipped.
        Func<string> next = () => customers.customerOnTableList.Where(c => c.isWaiting).SelectMany(c => c.orderID).FirstOrDefault(o => o != "Garbage_Customer");
        Assert.True(WaitFor(() => next() != null, 2f));
        // The first order of level 99 is poori with bhaji, onion and sauce.
        Assert.Equal("B3_1", next());
        Serve("B3_1");
        Host.Wait(1f);
        Assert.Equal("1", TextOf("TargetBar/TargetText"));
        Assert.Equal(wallet + 15, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);   // poori 5, bhaji 4, onion 3, sauce 3

        var served = new System.Collections.Generic.List<string> { "B3_1" };
        // Serves until the end popups appear, or no order comes within 20 seconds; the second
        // check leaves the loop when the end arrived.
        while (WaitFor(() => Host.Find("Popups") != null || next() != null, 20f) && Host.Find("Popups") == null)
        {
            string id = next();
            Serve(id);
            served.Add(id);
        }
        // Five seconds for the level-complete screen to fill in.
        Host.Wait(5f);

        // Served is the superset: each of these five ids must have come up and been served.
        Assert.Subset(new System.Collections.Generic.HashSet<string>(served), new System.Collections.Generic.HashSet<string> { "A2_1", "A3_1", "B2_1", "C1_1", "D1_1" });
        Assert.Equal("Level 99 - 1", TextOf("LevelComplete/LevelText"));
        Assert.True(gm.serveDishes >= 9);
        Assert.Equal(gm.currentCoins.ToString(), TextOf("TotalCoinsText"));
    }

    // ---- The rules ----

    [Fact]
    public void ThePooriPlateNeedsPooriAndBhajiBeforeTheOnionCutOnItsPlateGoesOn()
    {
        Load(87, 1);   // the first customer orders poori, bhaji and onion
        Customer first = Host.Find("CustomerManager").GetComponent<CustomerManager>().customer[0];
        Assert.True(Host.Tap("Onion"));
        Host.Wait(5.5f);
        Assert.NotNull(Host.Find("OnionPlate1/Items/Onion(Clone)"));   // three cuts, one free onion plate
        Assert.Null(Host.Find("OnionPlate2/Items/Onion(Clone)"));   // locked
        Assert.True(Host.Tap("OnionPlate1"));
        // The onion stays on its plate while nothing is on the poori plate.
        Assert.NotNull(Host.Find("OnionPlate1/Items/Onion(Clone)"));   // no poori plate to take it

        Assert.True(Host.Tap("Poori"));
        Take("Poori", "PooriStove1");
        Assert.True(Host.Tap("OnionPlate1"));
        Assert.NotNull(Host.Find("OnionPlate1/Items/Onion(Clone)"));   // the bhaji first
        Assert.True(Host.Tap("PooriPlate1"));
        Host.Wait(1f);
        // A plate with poori alone does not fill the B2_1 order; the order stays and the poori
        // stays on the plate.
        Assert.Equal("B2_1", first.orderID[0]);
        Assert.NotNull(Host.Find("PooriPlate1/Items/Poori(Clone)"));

        Assert.True(Host.Tap("Bhaji"));
        Take("Bhaji", "BhajiStove1");
        Assert.True(Host.Tap("OnionPlate1"));
        Assert.NotNull(Host.Find("PooriPlate1/Items/Onion(Clone)"));
        Assert.Null(Host.Find("OnionPlate1/Items/Onion(Clone)"));
        // Poori, bhaji and onion together make the plate's product B2_1.
        Assert.Equal("B2_1", Host.Find("PooriPlate1").GetComponent<PooriPlate>().idOfProduct);
        Assert.True(Host.Tap("PooriPlate1"));
        Host.Wait(1f);
        // Once served, the customer's order reads Garbage_Customer and the plate is emptied.
        Assert.Equal("Garbage_Customer", first.orderID[0]);
        Assert.Null(Host.Find("PooriPlate1/Items/Poori(Clone)"));
    }

    // A plate served once by a tap still sends the next dish left on it to the trash after 20 seconds.
    [Theory]
    [InlineData(82, "A1_1", "Dosa", "DosaPlate1")]
    [InlineData(83, "B1_1", "Poori", "PooriPlate1")]
    public void APlateServedOnceStillTrashesTheNextDishLeftOnIt(int level, string id, string food, string plate)
    {
        Load(level, 1);   // the first customer orders this dish
        Serve(id);
        Host.Wait(1f);
        Assert.Null(Host.Find(plate + "/Items/" + food + "(Clone)"));

        Assert.True(Host.Tap(food));
        Take(food, food + "Stove1");
        Assert.NotNull(Host.Find(plate + "/Items/" + food + "(Clone)"));
        // Still there at 19 seconds, gone by 21: the dish is trashed at 20.
        Host.Wait(19f);
        Assert.NotNull(Host.Find(plate + "/Items/" + food + "(Clone)"));
        Host.Wait(2f);
        Assert.Null(Host.Find(plate + "/Items/" + food + "(Clone)"));
    }

    [Fact]
    public void LassiIsPouredOnItsOwnAndAGolGappaIsServedByATapOnIt()
    {
        Load(81, 2);   // customers 3 and 4 order lassi and gol gappa
        Assert.True(WaitFor(() => Host.Find("LassiHolder1/LassiGlass(Clone)") != null, 5f));
        Assert.Null(Host.Find("LassiHolder2/LassiGlass(Clone)"));   // the locked holders take none

        Assert.True(Host.Tap("GolGappyMaker"));
        Assert.True(WaitFor(() => Host.Find("GolGappyHolder1/GolGappy(Clone)") != null, 6f));
        Assert.True(Host.Tap("GolGappyHolder1/GolGappy(Clone)"));   // nobody ordered it yet: it stays
        Host.Wait(1f);
        Assert.NotNull(Host.Find("GolGappyHolder1/GolGappy(Clone)"));

        Assert.True(WaitFor(() => Host.Find("Customer3/OrderBox/Order1") != null, 20f));
        Assert.True(Host.Tap("LassiHolder1/LassiGlass(Clone)"));
        Host.Wait(1f);
        Assert.Null(Host.Find("LassiHolder1/LassiGlass(Clone)"));
        // Serving the lassi brings up the Chatti timer, and a new glass comes within five seconds.
        Assert.NotNull(Host.Find("Chatti/Timer"));
        Assert.True(WaitFor(() => Host.Find("LassiHolder1/LassiGlass(Clone)") != null, 5f));

        Assert.True(WaitFor(() => Host.Find("Customer4/OrderBox/Order1") != null, 20f));
        Assert.True(Host.Tap("GolGappyHolder1/GolGappy(Clone)"));
        Host.Wait(1f);
        Assert.Null(Host.Find("GolGappyHolder1/GolGappy(Clone)"));
        // A gol gappa pays 6.
        Assert.Equal("+6", TextOf("Customer4/CoinsText"));
        // The holder takes a new gol gappa once the old one is served.
        Assert.True(Host.Find("GolGappyHolder1").GetComponent<GolGappyHolder>().isFree);
    }
}
