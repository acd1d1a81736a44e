// The kitchen upgrades: the upgrade screen of a level's world from its target screen, buying with coins, the shop when
// coins are short, the upgrades in play and the level-3 tutorial; then the rules they rest on.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class UpgradeTests
{
    // A saved game at the level with these coins; Play, through the doors of the maps before the level's, the level's target screen.
    static void TargetScreen(int level, int keys, int coins, int doors = 0)
    {
        // The coins are written after the saved game is made, so they replace whatever coin total
        // it had.
        SavedGame(level, keys);
        PlayerPrefs.SetInt(GameConstants.totalCoins, coins);
        Assert.True(Host.Tap("PlayButton"));
        // Each door opens the next world's map; the six-second wait lets it load. With doors = 2,
        // NewWorldButton1 and NewWorldButton2 are tapped in turn.
        for (int m = 1; m <= doors; m++)
        {
            Assert.True(Host.Tap("NewWorldButton" + m));
            Host.Wait(6f);
        }
        Assert.True(Host.Tap("Level" + level));
        // The first tap on a level may bring up a download dialogue instead; after three seconds a
        // second tap opens the target screen.
        if (Host.Find("DownloadDialogue") != null)
        {
            Host.Wait(3f);
            Assert.True(Host.Tap("Level" + level));
        }
    }

    /// <summary>
    /// Expects the upgrade screen to be open and enough coins; the half-second wait lets the
    /// dialogue close before the next tap.
    /// </summary>
    static void Buy(string item)
    {
        Assert.True(Host.Tap(item));
        Assert.True(Host.Tap("UpgradeItemDialogue/OkButton"));
        Host.Wait(0.5f);
    }

    [Fact]
    public void TheUpgradeButtonOpensTheWorldsRacksAndOkBuysTheItemWithCoins()
    {
        TargetScreen(9, 1, 2000);
        // The exclamation shows when an upgrade can be paid for; with 10 coins it is missing, in
        // the next test.
        Assert.NotNull(Host.Find("UpgradeButton/Exclamation"));

        Assert.True(Host.Tap("UpgradeButton"));
        Assert.Null(Host.Find("TargetScreen"));
        Assert.NotNull(Host.Find("UpgradeWindow0/Rack1"));
        Assert.Equal("Steak 1", SpriteOf("SteakUpgrade"));
        Assert.Equal("300", TextOf("SteakUpgrade/PriceInfo/PriceText"));
        // The second rack replaces the first; PreviousRackArrow brings the first back for the
        // steak.
        Assert.True(Host.Tap("NextRackArrow"));
        Assert.Null(Host.Find("Rack1"));
        Assert.Equal("600", TextOf("GlassCoinsUpgrade/PriceInfo/PriceText"));
        Assert.True(Host.Tap("PreviousRackArrow"));

        Assert.True(Host.Tap("SteakUpgrade"));
        Assert.Equal(("8", "10"), (TextOf("AdvantageFromText"), TextOf("AdvantageToText")));
        // The steak dialogue has no quantity part, unlike the stove's dialogue in the level-3
        // test.
        Assert.Null(Host.Find("QuantityPart"));
        Assert.True(Host.Tap("UpgradeItemDialogue/OkButton"));
        Host.Wait(0.5f);

        Assert.Null(Host.Find("UpgradePopup"));
        // 2000 − 300 = 1700, both shown and saved.
        Assert.Equal("1700", TextOf("CoinsText"));
        Assert.Equal(1700, PlayerPrefs.GetInt(GameConstants.totalCoins));
        // The key with suffix "1" marks the first step of the steak upgrade as bought.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1"));
        // The item moves to its second step, which costs 800.
        Assert.Equal(("Steak 2", "800"), (SpriteOf("SteakUpgrade"), TextOf("SteakUpgrade/PriceInfo/PriceText")));

        Assert.True(Host.Tap("ContinueButton"));
        Assert.Null(Host.Find("UpgradeScreen"));
    }

    [Fact]
    public void WithoutEnoughCoinsTheDialogueSaysHowManyAreNeededAndOkOpensTheShop()
    {
        TargetScreen(9, 1, 10);
        Assert.Null(Host.Find("UpgradeButton/Exclamation"));
        Assert.True(Host.Tap("UpgradeButton"));

        Assert.True(Host.Tap("SteakUpgrade"));
        // 300 − 10 = 290 coins short.
        Assert.Equal("Need 290", TextOf("NeedText"));
        Assert.NotNull(Host.Find("ShopCoins"));
        Assert.True(Host.Tap("UpgradeItemDialogue/OkButton"));
        Host.Wait(0.5f);

        Assert.NotNull(Host.Find("ShopDialogue"));
        // The shop opens, and nothing is spent or upgraded.
        Assert.Equal(10, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1"));
    }

    [Fact]
    public void TheNextLevelOfTheWorldPlaysWithTheUpgrades()
    {
        TargetScreen(4, 0, 5000);
        Assert.True(Host.Tap("UpgradeButton"));
        Buy("SteakStoveUpgrade");
        Buy("FishUpgrade");
        Assert.True(Host.Tap("ContinueButton"));

        Assert.True(Host.Tap("Level4"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);

        // Customer 1 orders level 4's new dish, fish with lettuce salad: the fish in its upgraded look, paying more.
        Assert.Equal("fishSprite 2", SpriteOf("Customer1/OrderBox/Order1/Item2"));
        // After the fish upgrade, a fish sells for 10.
        Assert.Equal(10, ItemsEconomy.instance.PRICE_OF_FISH);
        // The stove upgrade unlocks the second patty stove.
        Assert.Null(Host.Find("PattyStove2/Lock"));
        Assert.True(Host.Tap("Patty"));
        // After 3.2 seconds the patty on the first stove shows as cooked.
        Host.Wait(3.2f);
        Assert.Equal("PattyCooked", SpriteOf("PattyStove1/Patty(Clone)/Look"));
    }

    [Fact]
    public void OnLevel3TheHandShowsTheUpgradeButtonAndTheStoveCostsAllButEightCoins()
    {
        TargetScreen(3, 0, 5000);
        GameObject hand = Host.Find("Tutorial/Hand");
        Assert.NotNull(hand);
        Assert.Equal(Host.Find("UpgradeButton").transform.position, hand.transform.position);
        LevelManager levels = Host.Find("LevelSelection").GetComponent<LevelManager>();
        // On level 3 the play button sits at the spot the level manager keeps for it.
        Assert.Equal(levels.placeOfPlayButton.transform.position, Host.Find("PlayLevelButton").transform.position);

        Assert.True(Host.Tap("UpgradeButton"));
        Assert.Null(Host.Find("Tutorial/Hand"));
        // 5000 − 4992 leaves exactly the 8 coins checked after the purchase.
        Assert.Equal("4992", TextOf("SteakStoveUpgrade/PriceInfo/PriceText"));
        Assert.NotNull(Host.Find("SteakStoveUpgrade/Recommended"));
        Assert.True(Host.Tap("SteakStoveUpgrade"));
        // The stove dialogue shows the stove count going from 1 to 2, and the advantage from 4 to
        // 3.
        Assert.Equal(("1", "2"), (TextOf("QuantityFromText"), TextOf("QuantityToText")));
        Assert.Equal(("4", "3"), (TextOf("AdvantageFromText"), TextOf("AdvantageToText")));
        Assert.True(Host.Tap("UpgradeItemDialogue/OkButton"));
        Host.Wait(0.5f);
        Assert.Equal(8, PlayerPrefs.GetInt(GameConstants.totalCoins));
        // Its next step costs 800.
        Assert.Equal("800", TextOf("SteakStoveUpgrade/PriceInfo/PriceText"));

        // Once the button has been tapped, the hand doesn't come back.
        Assert.True(Host.Tap("ContinueButton"));
        Assert.True(Host.Tap("Level3"));
        Assert.Null(Host.Find("Tutorial/Hand"));
    }

    [Fact]
    public void OnLevels6To8TheArrowToTheSecondRackMovesUntilTapped()
    {
        TargetScreen(6, 1, 5000);
        // At level 6 the animator on the level manager's first arrow is on until the arrow is
        // tapped.
        Animator arrow = Host.Find("LevelSelection").GetComponent<LevelManager>().upgradeItemManager.arrows[0].GetComponent<Animator>();
        Assert.True(arrow.enabled);

        Assert.True(Host.Tap("UpgradeButton"));
        Assert.True(Host.Tap("NextRackArrow"));
        Assert.False(arrow.enabled);
    }

    [Fact]
    public void ItemsStayLockedUntilTheirLevelAndSayWhen()
    {
        TargetScreen(3, 0, 5000);
        Assert.True(Host.Tap("UpgradeButton"));
        Assert.Equal("LockedBox", SpriteOf("KitchupUpgrade"));
        // A locked item shows no price and opens the locked-item dialogue, not the buying one.
        Assert.Null(Host.Find("KitchupUpgrade/PriceInfo"));

        Assert.True(Host.Tap("KitchupUpgrade"));
        Assert.Equal("Unlock after Level 4", TextOf("UnlockText"));
        Assert.Null(Host.Find("UpgradeItemDialogue"));
        Assert.True(Host.Tap("LockedItemDialogue/CloseButton"));
        Host.Wait(0.5f);
        Assert.True(Host.Tap("Sauce_R_Upgrade"));
        Assert.Equal("Unlock after Level 6", TextOf("UnlockText"));
        // Tapping locked items spends nothing.
        Assert.Equal(5000, PlayerPrefs.GetInt(GameConstants.totalCoins));
    }

    [Fact]
    public void AnItemHasTwoStepsThenIsDoneAndAMachineChangesItsCoinsItem()
    {
        TargetScreen(9, 1, 5000);
        Assert.True(Host.Tap("UpgradeButton"));
        Buy("FishUpgrade");
        Buy("FishUpgrade");

        Assert.Equal("Fish 3", SpriteOf("FishUpgrade"));
        Assert.NotNull(Host.Find("FishUpgrade/Done"));
        Assert.Null(Host.Find("FishUpgrade/PriceInfo"));
        Assert.False(Host.Tap("FishUpgrade"));
        // Two steps cost 300 + 800 = 1100, leaving 3900; after the second step the item shows as
        // done and a tap on it is refused.
        Assert.Equal(5000 - 300 - 800, PlayerPrefs.GetInt(GameConstants.totalCoins));
        // The finished fish upgrade changes the fish's sprite and its plate.
        Assert.Equal(("fishSprite 3", "SquareFishPlate"), (ProductsGame.instance.fishSprite.name, ProductsGame.instance.fishPlateSprite.name));

        Assert.True(Host.Tap("NextRackArrow"));
        // The juicer upgrade changes the sprite of the glass coins item on the same rack.
        Buy("JuicerMachineUpgrade");
        Assert.Equal("upgradedGlassImages1", SpriteOf("GlassCoinsUpgrade"));
    }

    // Each step of a dish's upgrade raises its price to the "to" of its dialogue.
    [Theory]
    [InlineData("PrathaUpgrade", "PRICE_OF_PRATHA")]
    [InlineData("KababUpgrade", "PRICE_OF_KABAB")]
    public void ADishUpgradeRaisesThePriceToWhatItsDialogueShows(string item, string price)
    {
        // Level 41 sits two doors into the map, with 8 keys and enough coins for both steps.
        TargetScreen(41, 8, 30000, 2);
        Assert.True(Host.Tap("UpgradeButton"));
        for (int step = 1; step <= 2; step++)
        {
            Assert.True(Host.Tap(item));
            // The "to" value is read before OK, then compared with the price property found by
            // reflection under the given name.
            string shown = TextOf("AdvantageToText");
            Assert.True(Host.Tap("UpgradeItemDialogue/OkButton"));
            Host.Wait(0.5f);
            Assert.Equal(shown, typeof(ItemsEconomy).GetProperty(price).GetValue(ItemsEconomy.instance).ToString());
        }
    }

    [Theory]
    [InlineData(21, 4, 1, "UpgradeWindow1", "ShashlikUpgrade")]
    [InlineData(41, 8, 2, "UpgradeWindow3", "JalaibiUpgrade")]
    public void EachWorldOpensItsOwnWindow(int level, int keys, int doors, string window, string firstItem)
    {
        // Level 21 opens UpgradeWindow1 and level 41 opens UpgradeWindow3; window 0 stays closed
        // in both.
        TargetScreen(level, keys, 5000, doors);
        Assert.True(Host.Tap("UpgradeButton"));

        Assert.NotNull(Host.Find(window + "/Rack1/" + firstItem + "/PriceInfo"));
        Assert.Null(Host.Find("UpgradeWindow0"));
    }
}
