// Level 1 as a new player meets it: the tutorial's hand leads through each customer's dish until the level is complete.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class TutorialTests
{
    // The lit spotlight of the tutorial (its art names what it lights), or null.
    internal static GameObject Spotlight()
    {
        // Only one spotlight is lit at a time; null when none is.
        return Host.Find("Tutorial").GetComponent<Tutorial>().bgsForTutorial.FirstOrDefault(g => g.activeSelf);
    }

    // Waits for the hand on `pointed` with `text` on the dialogue bar, then taps `tap` there (once it has come): that step ends.
    internal static void Follow(string text, string pointed, string tap, int bar = 1)
    {
        // The spotlight's sprite name tells which step is showing, so the hand alone is not
        // enough.
        Assert.True(WaitFor(() => Host.Find("Tutorial/Hand") != null && Spotlight() != null
            && Spotlight().GetComponent<Image>().sprite.name == "Spotlight on " + pointed, 10f), "the hand never pointed at " + pointed);
        Assert.Equal(text, Host.Find("TutorialBar" + bar + "/TutorialText").GetComponent<Text>().text);
        // The hand must sit exactly on the object it points at.
        Assert.Equal(Host.Find(pointed).transform.position, Host.Find("Tutorial/Hand").transform.position);
        // Kept before the tap so the check below can see that this step's spotlight went out.
        GameObject step = Spotlight();

        // The tap is retried for up to a second, since the pointed item can need a moment to
        // become tappable.
        Assert.True(WaitFor(() => Host.Tap(tap), 1f));
        Assert.False(step.activeSelf);
    }

    [Fact]
    public void Level1FromTheMenuFollowsTheHandThroughEachDishUntilTheLevelIsComplete()
    {
        Host.Start(null);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level1"));
        Assert.True(Host.Tap("PlayLevelButton"));
        Assert.True(WaitFor(() => Host.Find("Tutorial/Hand") != null, 6f));

        // Only what the hand points at can be tapped.
        Assert.False(Host.Tap("Fish"));
        Assert.False(Host.Tap("CakeMaker"));
        Assert.False(Host.Tap("BurgerPlate1"));

        Follow("Tap on steak.", "Patty", "Patty");
        Follow("Tap on cooked steak", "PattyStove1", "PattyStove1/Patty(Clone)");
        Follow("Tap on plate", "BurgerPlate1", "BurgerPlate1");
        Follow("Tap on fish", "Fish", "Fish");
        Follow("Tap on fried fish", "FishStove1", "FishStove1/Fish(Clone)");
        Follow("Tap on plate", "FishPlate1", "FishPlate1");
        Follow("Tap on cake", "CakeMaker", "CakeMaker");
        Follow("Tap on cake", "CakeHolder1", "CakeHolder1/Cake(Clone)");
        Follow("Tap on glass", "JuiceGlass1", "JuiceGlass1");

        Assert.True(WaitFor(() => Host.Find("LevelComplete") != null, 10f));
        Assert.Equal("Level 1 - 1", Host.Find("LevelComplete/LevelText").GetComponent<Text>().text);
        Assert.Null(Host.Find("Tutorial/Hand"));
        // Finishing level 1 writes 1 under level 2's key.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 2));
        string[] played = { GameConstants.pattyToturial, GameConstants.pattyStoveToturial, GameConstants.pattyPlateToturial,
            GameConstants.fishToturial, GameConstants.fishStoveToturial, GameConstants.fishPlateToturial,
            GameConstants.cakeToturial, GameConstants.cakePlateToturial, GameConstants.coldDrinkToturial };
        // Every step writes its key, which is why a replay shows none of them.
        Assert.All(played, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));

        // Played again, level 1 shows no step a second time.
        Host.Wait(4f);
        Assert.True(Host.Tap("ReplayButton"));
        Assert.True(WaitFor(() => Host.Tap("PlayLevelButton"), 3f));
        Assert.True(WaitFor(() => Host.Find("Customer1/OrderBox/Order1") != null, 10f));
        Host.Wait(1f);
        Assert.Null(Host.Find("Tutorial/Hand"));
        Assert.Null(Spotlight());
        // Outside the tutorial the fish answers a tap, unlike at the level's first play.
        Assert.True(Host.Tap("Fish"));
    }
}
