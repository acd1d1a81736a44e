// The level map: choosing a level and starting it, and the other ways a tap on the map can go.
using System.Linq;
using SimpleLocalNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

/// <summary>
/// The "engine" collection keeps these tests from running in parallel with the other tests in that
/// collection. They all drive the same static Host, PlayerPrefs and ItemsEconomy.instance.
/// </summary>
[Collection("engine")]
public class LevelMapTests
{
    /// <summary>
    /// Counts which of Star1..Star3 under the level have their Image enabled. Use it only on levels
    /// that have a Stars child: Host.Find gives null otherwise, and GetComponent on null throws.
    /// </summary>
    static int StarsOf(string level)
    {
        return new[] { 1, 2, 3 }.Count(i => Host.Find(level + "/Stars/Star" + i).GetComponent<Image>().enabled);
    }

    [Fact]
    public void ChoosingLevel1ShowsItsTargetAndPlayLoadsGamePlayWithItsData()
    {
        // Starts with no saved prefs file. Level 1 is then reached but not done, so its stone is
        // expected to show UnlockStone.
        Host.Start(null);
        Assert.True(Host.Tap("PlayButton"));
        Assert.Equal("UnlockStone", SpriteOf("Level1"));

        Assert.True(Host.Tap("Level1"));
        // Level 1 is a dishes level: the title names sub-level 1, and the icon, count and text all
        // read from a target of 3 dishes.
        Assert.Equal("Level 1 - 1", TextOf("LevelNumberText"));
        Assert.Equal("DishesTarget", SpriteOf("TargetIcon"));
        Assert.Equal("3", TextOf("TargetText"));
        Assert.Equal("Serve 3 dishes.", TextOf("TargetInfoText"));

        Assert.True(Host.Tap("PlayLevelButton"));
        // Play first shows Loading. The scene switch is only checked after the half-second wait.
        Assert.NotNull(Host.Find("Loading"));
        Host.Wait(0.5f);

        Assert.Equal("GamePlay", EngineHost.currentScene);
        ItemsEconomy level = ItemsEconomy.instance;
        // The tuple is levelNumber 1, subLevelNumber 0, gpNumber 0, targetDishes 3 and
        // totalCustomerOfLevel 4, matching the 3 dishes shown on the target screen.
        Assert.Equal((1, 0, 0, 3, 4), (level.levelNumber, level.subLevelNumber, level.gpNumber, level.targetDishes, level.totalCustomerOfLevel));
    }

    [Theory]
    [InlineData(8, 0, "Level 8 - 1", "3", 0f, "NoDispose", false, "Get 3 thumbs up in 200 seconds, Don't DISPOSE any item!")]
    [InlineData(20, 2, "Level 20 - 3", "7", 1f, null, true, "Get 7 thumbs up in 320 seconds, ")]
    public void TargetScreenShowsTheTaskTimeSideTargetKeyAndSubLevel(int levelNumber, int subLevelsDone, string title, string target,
        float filled, string sideTarget, bool key, string info)
    {
        // When sub-levels are already done, reached is one past the level so SavedGame marks it
        // done once, and the next line overwrites its count. Keys are levelNumber / 5: level 8
        // gets 1 key, level 20 gets 4.
        SavedGame(subLevelsDone > 0 ? levelNumber + 1 : levelNumber, levelNumber / 5);
        if (subLevelsDone > 0)
            PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + levelNumber, subLevelsDone);
        Host.Tap("PlayButton");

        Assert.True(Host.Tap("Level" + levelNumber));

        // The title shows the next sub-level, subLevelsDone + 1. For example, level 20 with 2
        // sub-levels done reads "Level 20 - 3".
        Assert.Equal(title, TextOf("LevelNumberText"));
        Assert.Equal("ThumbsUpTarget", SpriteOf("TargetIcon"));
        Assert.Equal(target, TextOf("TargetText"));
        Assert.True(Host.Find("Timer").GetComponent<Image>().enabled);
        // A disabled SideTarget image is read as no side target (null), so a sprite is only
        // compared when the image is on.
        Assert.Equal(sideTarget, Host.Find("SideTarget").GetComponent<Image>().enabled ? SpriteOf("SideTarget") : null);
        Assert.Equal(key, Host.Find("TargetKey").GetComponent<Image>().enabled);
        Assert.Equal(filled, Host.Find("SubLevelCounter").GetComponent<Image>().fillAmount);
        // The number of full sub-level stars must equal the sub-levels already done: 0 for level
        // 8, 2 for level 20.
        Assert.Equal(subLevelsDone, new[] { 1, 2, 3 }.Count(i => SpriteOf("SubLevelStar" + i) == "StarFull"));
        Assert.Equal(info, TextOf("TargetInfoText"));

        Assert.True(Host.Tap("TargetScreen/CloseButton"));
        Host.Wait(0.5f);
        // The target screen is expected to be gone half a second after its close button is tapped.
        Assert.Null(Host.Find("TargetScreen"));
    }

    [Fact]
    public void MapShowsDoneReachedAndLockedStonesAndCountsEachKeyOnce()
    {
        // Levels 1..7 are reached and 1..6 done once. Level 1 is then raised to 3 sub-levels, and
        // the key of level 5 is marked collected.
        SavedGame(7, 0);
        PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + 1, 3);
        PlayerPrefs.SetInt(GameConstants.keyGot + 5, 1);
        Host.Tap("PlayButton");
        // Waits seven seconds before the map is read.
        Host.Wait(7f);

        Assert.Equal("CompleteStone", SpriteOf("Level1"));
        // Three done sub-levels give level 1 three stars and the CompleteStone. Level 2, done
        // once, shows one star.
        Assert.Equal(3, StarsOf("Level1"));
        Assert.Equal(1, StarsOf("Level2"));
        Assert.Equal("UnlockStone", SpriteOf("Level7"));
        Assert.NotNull(Host.Find("Level7/ProPic"));
        Assert.True(Host.Find("Level7").GetComponent<Button>().enabled);
        Assert.Equal("LockStone", SpriteOf("Level8"));
        Assert.False(Host.Find("Level8").GetComponent<Button>().enabled);
        Assert.Null(Host.Find("Level8/Stars"));
        // keyValue was saved as 0; the map counts the collected key of level 5 into it, giving 1.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.keyValue));
        Assert.Null(Host.Find("Level5/Key"));
        // The door at level 6 needs one key and opens. The door at level 11 needs two, so with one
        // key it stays shut.
        Assert.Equal("1/1", TextOf("Level6/KeyDoor/KeyStatus"));
        Assert.NotNull(Host.Find("Level6/KeyDoor/OpenDoor"));
        Assert.Equal("1/2", TextOf("Level11/KeyDoor/KeyStatus"));
        Assert.Null(Host.Find("Level11/KeyDoor/OpenDoor"));

        Host.Tap("HomeButton");
        Host.Tap("PlayButton");
        // Leaving for home and opening the map again must not count the same key a second time.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.keyValue));
    }

    [Theory]
    [InlineData(11, 1, 5, "Level11", "You need 2 keys to play this level, You've 1 keys, Play the previous levels to find the remaining keys!!!")]
    [InlineData(1, 0, 0, "Level1", "You don't have enough energy to play this level, Buy some energy")]
    [InlineData(21, 3, 5, "NewWorldButton1", "You need 4 keys to open new World, You've 3 keys, Play the previous levels to find the remaining keys!!!")]
    public void WhatCantBePlayedSaysWhy(int reached, int keys, int energy, string tapped, string why)
    {
        // energy defaults to 5; SavedGame subtracts 5 - energy, so the middle case starts with 0
        // energy.
        SavedGame(reached, keys, energy);
        // The notification log is cleared so that only notifications scheduled by these taps are
        // counted.
        LocalNotifications.scheduled.Clear();
        Host.Tap("PlayButton");

        // Each tap is made twice. The same reason must come back both times, and the popups must
        // close fully each time.
        for (int i = 0; i < 2; i++)
        {
            Assert.True(Host.Tap(tapped));
            Assert.Equal(why, TextOf("InformationText"));
            Assert.True(Host.Tap("InformationDialogue/CloseButton"));
            Host.Wait(0.5f);
            Assert.Null(Host.Find("LevelPopups"));
        }
        Assert.Null(Host.Find("TargetScreen"));
        // Only the empty-energy case schedules a notification starting "in 1h:", and only one,
        // even though it was tapped twice.
        Assert.Equal(energy == 0 ? 1 : 0, LocalNotifications.scheduled.Count(n => n.StartsWith("in 1h:")));
    }

    [Fact]
    public void LevelWithItsThreeSubLevelsDoneHasNoJob()
    {
        SavedGame(2, 0);
        // Level 1 is done once by SavedGame and then set to 3 sub-levels, which leaves it nothing
        // to play.
        PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + 1, 3);
        Host.Tap("PlayButton");

        Assert.True(Host.Tap("Level1"));
        Assert.NotNull(Host.Find("NoJobDialogue"));
        Assert.Null(Host.Find("TargetScreen"));

        Assert.True(Host.Tap("NoJobDialogue/OkButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("NoJobDialogue"));
    }

    [Fact]
    public void EverySecondPickAfterTheFirstShowsAnInterstitial()
    {
        Host.Start(null);
        // The ad call log is cleared so the counts below start at zero.
        ConsoliGSSUtills.calls.Clear();
        Host.Tap("PlayButton");

        var ads = new int[5];
        for (int i = 0; i < ads.Length; i++)
        {
            Host.Tap("Level1");
            Host.Tap("TargetScreen/CloseButton");
            Host.Wait(0.5f);
            // Takes the running total of showAd(5) calls after each pick.
            ads[i] = ConsoliGSSUtills.calls.Count(c => c == "showAd(5)");
        }

        // The totals 0, 0, 1, 1, 2 mean an interstitial on the third and fifth picks only.
        Assert.Equal(new[] { 0, 0, 1, 1, 2 }, ads);
    }

    [Fact]
    public void LevelPast40IsDownloadedFirstThenLoadsTheLittleIndiaKitchen()
    {
        // Eight keys are enough to open both new worlds; each world switch shows Loading and is
        // waited out for six seconds.
        SavedGame(41, 8);
        Host.Tap("PlayButton");
        Assert.True(Host.Tap("NewWorldButton1"));
        Assert.NotNull(Host.Find("Loading"));
        Host.Wait(6f);
        Assert.Null(Host.Find("WorldMap0"));
        Assert.True(Host.Tap("NewWorldButton2"));
        Host.Wait(6f);

        // The first tap on level 41 opens the download dialogue instead of the target screen. The
        // second tap, after the three-second wait has set isDownloaded[0], reaches the target
        // screen.
        Assert.True(Host.Tap("Level41"));
        Assert.NotNull(Host.Find("DownloadDialogue"));
        Assert.Null(Host.Find("TargetScreen"));
        Host.Wait(3f);
        Assert.True(AssetsLoadingScript.instance.isDownloaded[0]);

        Assert.True(Host.Tap("Level41"));
        Assert.Equal("Level 41 - 1", TextOf("LevelNumberText"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(0.5f);

        Assert.Equal("GamePlay Little Inida", EngineHost.currentScene);
        // The tuple is levelNumber 41, gpNumber 3 and totalCustomerOfLevel 3.
        Assert.Equal((41, 3, 3), (ItemsEconomy.instance.levelNumber, ItemsEconomy.instance.gpNumber, ItemsEconomy.instance.totalCustomerOfLevel));
    }

    [Fact]
    public void PreviousWorldButtonGoesBackAMap()
    {
        // Four keys are exactly what the first new world needs, as in the key case of
        // WhatCantBePlayedSaysWhy.
        SavedGame(21, 4);
        Host.Tap("PlayButton");
        Host.Tap("NewWorldButton1");
        Host.Wait(6f);
        Assert.NotNull(Host.Find("WorldMap1/Level21"));

        Assert.True(Host.Tap("PreviousWorldButton"));

        Assert.NotNull(Host.Find("WorldMap0/Level1"));
        Assert.Null(Host.Find("WorldMap1"));
        // Going back must also reset the LevelManager's worldNumber to 0, not only swap the map
        // shown.
        Assert.Equal(0, Host.Find("LevelSelection").GetComponent<LevelManager>().worldNumber);
    }

    [Fact]
    public void BonusLevelsOpenFromLevel41WithTheirObjectiveScreen()
    {
        SavedGame(35, 6);
        Host.Tap("PlayButton");
        Host.Tap("NewWorldButton1");
        Host.Wait(6f);
        // At level 35 with six keys the next world stays disabled, and the bonus button only
        // offers to unlock.
        Assert.False(Host.Find("NewWorldButton2").GetComponent<Button>().enabled);
        Assert.True(Host.Tap("BonusButton"));
        Assert.NotNull(Host.Find("UnlockBonusLevelDialog"));

        SavedGame(41, 8);
        Host.Tap("PlayButton");
        Host.Tap("NewWorldButton1");
        Host.Wait(6f);
        // From level 41 with eight keys, the next world button is enabled and the bonus glow
        // animates.
        Assert.True(Host.Find("NewWorldButton2").GetComponent<Button>().enabled);
        Assert.True(Host.Find("BonusGlow").GetComponent<Animator>().enabled);
        Assert.True(Host.Tap("BonusButton"));
        Assert.True(Host.Tap("BonusLevel1"));

        Assert.Null(Host.Find("BonusLevelDialog"));
        Assert.Equal("BurgerTable", SpriteOf("ObjectiveScreen/BonusTable"));
        Assert.Equal("PlayForEnergy", SpriteOf("BonusPlayButton"));
        Assert.True(Host.Tap("BonusPlayButton"));
        Host.Wait(0.5f);

        Assert.Equal("GamePlay", EngineHost.currentScene);
        // Bonus level 1 loads GamePlay as level 20 with gpNumber 0 and targetTime 320, the same
        // 320 seconds shown for level 20's task. It also sets bunusLevelCheck to 1.
        Assert.Equal((20, 0, 320), (ItemsEconomy.instance.levelNumber, ItemsEconomy.instance.gpNumber, ItemsEconomy.instance.targetTime));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.bunusLevelCheck));
    }
}
