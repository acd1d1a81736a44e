// World 1's kitchen ("GamePlay", levels 21-40): the level-21 tutorial and a later level, played from the map;
// then the rules of this world that differ from world 0: the pie oven's count and the soda taps pouring by themselves.
using System.Linq;
using UnityEngine;
using Xunit;
using static Screen;

[Collection("engine")]
public class World1Tests
{
    // A saved game with the levels before this one done and their keys; Play, the door to world 1, the level and its play.
    static void PlayFromMap(int level)
    {
        // Integer division gives one key for each five levels done: 4 for level 21, 5 for level
        // 27.
        SavedGame(level, (level - 1) / 5);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("NewWorldButton1"));
        Host.Wait(6f);
        Assert.True(Host.Tap("Level" + level));
        Assert.True(Host.Tap("PlayLevelButton"));
    }

    // What a player does for an order id of world 1.
    static void Serve(string id)
    {
        // Orders starting with A are shashlik; any other id gets rice, though C and D never use
        // it.
        string food = id[0] == 'A' ? "Shashlik" : "ChiniesRice";
        string[] addOns = id[0] == 'A' ? new[] { "AdOn1_1", "AdOn3_1" } : new[] { "AdOn2_1", "AdOn4_1" };
        switch (id[0])
        {
            case 'A':
            case 'B':
                Assert.True(Host.Tap(food));
                // 4.3 seconds for the food to cook on the first stove.
                Host.Wait(4.3f);
                Assert.True(Host.Tap(food + "Stove1/" + food + "(Clone)"));
                // The digit after the letter, less one, is the number of add-ons: "B3_0" gets two.
                // Only digits 1 to 3 fit the two add-ons.
                for (int i = 0; i < id[1] - '1'; i++)
                    Assert.True(Host.Tap(addOns[i]));
                Assert.True(Host.Tap(food + "Plate1"));
                break;
            case 'C':
                Assert.True(Host.Tap("PieMaker"));
                Assert.True(WaitFor(() => Host.Tap("PieHolder1/Pie(Clone)"), 6f));
                break;
            case 'D':
                Assert.True(WaitFor(() => Host.Tap("SodaHolder1/SodaGlass(Clone)"), 6f));
                break;
        }
        // Half a second for the served dish to reach the customer.
        Host.Wait(0.5f);
    }

    static int CountOf(string item, string holder)
    {
        // Only holders 1 to 3 are counted.
        return Enumerable.Range(1, 3).Count(i => Host.Find(holder + i + "/" + item) != null);
    }

    [Fact]
    public void Level21FollowsTheHandThroughShashlikRicePieAndSodaUntilTheLevelIsComplete()
    {
        PlayFromMap(21);
        Assert.True(WaitFor(() => Host.Find("Tutorial/Hand") != null, 6f));
        // Before the hand's step, other items refuse taps.
        Assert.False(Host.Tap("ChiniesRice"));
        Assert.False(Host.Tap("ShashlikPlate1"));

        TutorialTests.Follow("Tap on shashlik.", "Shashlik", "Shashlik");
        TutorialTests.Follow("Tap on cooked shahslik", "ShashlikStove1", "ShashlikStove1/Shashlik(Clone)");
        TutorialTests.Follow("Tap on plate", "ShashlikPlate1", "ShashlikPlate1");
        // The rice steps show their text on the second tutorial bar.
        TutorialTests.Follow("Tap on rice", "ChiniesRice", "ChiniesRice", 2);
        TutorialTests.Follow("Tap on fried rice", "ChiniesRiceStove1", "ChiniesRiceStove1/ChiniesRice(Clone)", 2);
        TutorialTests.Follow("Tap on plate", "ChiniesRicePlate1", "ChiniesRicePlate1", 2);
        TutorialTests.Follow("Tap on oven", "PieMaker", "PieMaker");
        TutorialTests.Follow("Tap on pie", "PieHolder1", "PieHolder1/Pie(Clone)");
        TutorialTests.Follow("Tap on glass", "SodaHolder1", "SodaHolder1/SodaGlass(Clone)");

        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 10f));
        Assert.Equal("Level 21 - 1", TextOf("LevelComplete/LevelText"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 22));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.sodaDrinkToturial));
    }

    [Fact]
    public void ALaterLevelServesShashlikAndRiceWithTheirAddOnsPieAndSodaUntilItIsComplete()
    {
        PlayFromMap(27);
        Host.Wait(4f);
        int wallet = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        Assert.Equal("chinies_Rice_Sprite chinies_Rice_Sauce_Sprite chinies_Rice_Salad_Sprite", GamePlayTests.Bubble("Customer1"));
        Serve("B3_0");
        Host.Wait(0.7f);
        Assert.Equal("+14", TextOf("Customer1/CoinsText"));   // rice 8, Manchurian sauce 3, rice salad 3
        // The 14 coins are added to the wallet at once.
        Assert.Equal((wallet + 14).ToString(), TextOf("CoinsBar/CoinsText"));
        Assert.Equal("1", TextOf("TargetBar/TargetText"));

        // Every further order is served with this world's Serve until the level ends.
        GamePlayTests.PlayToTheEnd(Serve);
        Assert.NotNull(Host.Find("LevelComplete"));
        Assert.Equal("Level 27 - 1", TextOf("LevelComplete/LevelText"));
        // The remaining orders add coins beyond the first 14.
        Assert.True(ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME > wallet + 14);
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 28));
    }

    // ---- The rules ----

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void EachUpgradeOpensASodaTapThatPoursByItselfAndMakesTheOvenBakeOneMorePie(int upgrade)
    {
        // Upgrades are written before initializeData and the scene load, so the kitchen is built
        // with them.
        Host.Start(null);
        for (int u = 1; u <= upgrade; u++)
        {
            // Keys suffixed 1 up to upgrade; none at all for upgrade 0.
            PlayerPrefs.SetInt(GameConstants.upgradePieMaker + u, 1);
            PlayerPrefs.SetInt(GameConstants.unlockSodaGlasses + u, 1);
        }
        ItemsEconomy.instance.initializeData(22, 1);
        EngineHost.LoadScene("GamePlay");

        // Nobody taps the soda machine: its open taps fill a glass each, which goes to a holder of its own.
        Host.Wait(3.5f);
        // At 3.5 seconds nothing has poured yet; by 4.5 each open tap has filled one glass.
        Assert.Equal(0, CountOf("SodaGlass(Clone)", "SodaHolder"));
        Host.Wait(1f);
        // One tap without upgrades, plus one for each upgrade.
        Assert.Equal(upgrade + 1, CountOf("SodaGlass(Clone)", "SodaHolder"));

        Assert.True(Host.Tap("PieMaker"));
        Assert.EndsWith("Closed", SpriteOf("PieMaker"));   // the door of its upgrade
        // 4.5 seconds for the oven to bake and open again.
        Host.Wait(4.5f);
        Assert.EndsWith("Open", SpriteOf("PieMaker"));
        // One pie without upgrades, plus one for each upgrade.
        Assert.Equal(upgrade + 1, CountOf("Pie(Clone)", "PieHolder"));
    }
}
