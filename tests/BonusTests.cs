// Side targets (no burn, no dispose, no angry customer) that fail a level once; played from the main menu, then the rules
// they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Screen;

[Collection("engine")]
public class BonusTests
{
    static int Energy => ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;

    // A level loaded straight away, for the rules.
    static GameManager Load(int level, int bonus)
    {
        Host.Start(null);
        PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, bonus);
        ItemsEconomy.instance.initializeData(level, 1);
        EngineHost.LoadScene("GamePlay");
        Host.Wait(4f);
        CustomAnalytics.events.Clear();
        return Host.Find("GameManager").GetComponent<GameManager>();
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
        Assert.Single(CustomAnalytics.events, "level_failed 18 0");
        Assert.Equal(4, Energy);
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
            Assert.Equal(broke, gm.sideTargetStatus);
        }
        Host.Wait(5f);

        Assert.Equal(sprite, SpriteOf("LevelFailed/SideTarget"));
        Assert.Single(CustomAnalytics.events, "level_failed " + level + " 0");
        Assert.Equal(energy - 1, Energy);
    }

    [Fact]
    public void KeptTheSideTargetTheLevelCompletesAsUsual()
    {
        GameManager gm = Load(18, 0);
        gm.cookingItemManager.itemIsInBin(ItemsEconomy.instance.binStatusNumber);
        gm.currentCoins = 50;
        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 400f));
        Assert.False(gm.sideTargetStatus);
        Assert.Null(Host.Find("LevelFailed"));
    }
}
