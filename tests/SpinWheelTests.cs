// The daily spin wheel and the game-center dialogue of the main menu, as a player meets them; then the reward
// of each slice and the 24-hour rule.
using System;
using System.IO;
using System.Linq;
using SimpleLocalNotifications;
using UnityEngine;
using Xunit;
using static Screen;

/// <summary>
/// The "engine" collection makes xUnit run these tests one after another, since they share static
/// game state such as ItemsEconomy.instance, PlayerPrefs and LocalNotifications.scheduled.
/// </summary>
[Collection("engine")]
public class SpinWheelTests
{
    // What each slice adds to the stock: coins, gems, then the double-coins, no-burn, instant-cook and no-angry-customer boosts.
    static readonly int[][] rewards = {
        new[] { 300, 0, 0, 0, 0, 0 }, new[] { 0, 30, 0, 0, 0, 0 }, new[] { 0, 20, 0, 0, 0, 0 }, new[] { 0, 0, 1, 0, 0, 0 },
        new[] { 0, 0, 0, 1, 0, 0 }, new[] { 0, 0, 0, 0, 1, 0 }, new[] { 500, 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 0, 0, 1 } };

    /// <summary>
    /// Reads the six totals in the same order as the columns of rewards, so a snapshot lines up
    /// with a row of that table; each call builds a new array.
    /// </summary>
    static int[] Stock()
    {
        ItemsEconomy e = ItemsEconomy.instance;
        return new[] { e.SET_GET_TOTAL_COINS_OF_GAME, e.SET_GET_TOTAL_GEMS_OF_GAME, e.SET_GET_TOTAL_BOOST_DOUBLE_COINS,
            e.SET_GET_TOTAL_BOOST_NO_BURN, e.SET_GET_TOTAL_BOOST_INSTANT_COOK, e.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY };
    }

    static int[] Added(int[] before)
    {
        // Zip pairs the totals by position and subtracts, so with 5000 coins before and 5300 now
        // the first entry is 300, which matches rewards[0].
        return Stock().Zip(before, (now, then) => now - then).ToArray();
    }

    static long NowInMilliseconds()
    {
        // DateTime ticks are 100 ns each and TimeSpan.TicksPerMillisecond is 10,000, so this gives
        // local time in milliseconds, the unit the stored spin time uses.
        return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
    }

    [Fact]
    public void WheelOpensOnTheFirstStartSpinsStopsOnASliceAndPaysItsReward()
    {
        // Emptied first, so that Single() below sees only the notification scheduled by this
        // start.
        LocalNotifications.scheduled.Clear();
        Host.Start(null);
        Host.Wait(1f);
        Assert.NotNull(Host.Find("DailySpin/SpinPanel/Wheel"));
        Assert.Equal("in 24h: Kitchen Game: Daily Spin wheel is ready. Tap to find your reward", LocalNotifications.scheduled.Single());

        int[] before = Stock();
        Transform wheel = Host.Find("Wheel").transform;
        Assert.True(Host.Tap("SpinButton"));
        Host.Wait(1f);
        // One second into the spin the wheel must already have turned away from zero.
        Assert.NotEqual(0f, wheel.eulerAngles.z);
        Host.Wait(4f);
        Assert.Null(Host.Find("ClaimRewardDialogue"));       // it turns for 6 to 9 seconds
        // 1 + 4 + 6 seconds leaves room for the longest turn before the claim button must show.
        Assert.True(WaitFor(() => Host.Find("ClaimButton") != null, 6f));

        // The eight slices are 45 degrees each: a wheel stopped at z = 135 gives 135 / 45 = 3, and
        // rewards[3] is one double-coins boost.
        int slice = (int)Math.Round(wheel.eulerAngles.z % 360f / 45f);
        Assert.Equal(SpriteOf("Slice" + slice), SpriteOf("ClaimRewardImage"));
        Assert.True(Host.Tap("ClaimButton"));
        // Only the stopped slice's row may change the stock; every other total must stay as it
        // was.
        Assert.Equal(rewards[slice], Added(before));
        Assert.Equal(Stock()[0].ToString(), TextOf("CoinsText"));
        Assert.Equal(Stock()[1].ToString(), TextOf("GemsText"));
        Host.Wait(1.5f);
        // After the claim, the whole DailySpin object has to be gone within 1.5 seconds.
        Assert.Null(Host.Find("DailySpin"));
    }

    [Fact]
    public void EachSliceGivesItsRewardWhenClaimed()
    {
        Host.Start(null);
        Host.Wait(1f);
        SpinWheel wheel = Host.Find("SpinWheel").GetComponent<SpinWheel>();
        // The stopped slice is the private field itemNumber, read through reflection, so each
        // slice can be set and paid without waiting for a spin.
        var stoppedOn = typeof(SpinWheel).GetField("itemNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        for (int slice = 0; slice < rewards.Length; slice++)
        {
            stoppedOn.SetValue(wheel, slice);
            // The stock is read again for each slice, because earlier rewards stay in it.
            int[] before = Stock();
            wheel.giveReward();
            Assert.Equal(rewards[slice], Added(before));
        }
    }

    /// <summary>
    /// 23 and 25 hours sit on either side of the 24-hour limit.
    /// </summary>
    [Theory]
    [InlineData(23, false)]
    [InlineData(25, true)]
    public void WheelComesBackByItselfOnlyOnce24HoursHavePassed(int hoursAgo, bool opens)
    {
        Host.Start(null);
        Host.Wait(1f);
        // Dates the last spin hoursAgo back: 25 hours is 25 × 3,600,000 = 90,000,000 ms before
        // now.
        string spinTime = (NowInMilliseconds() - hoursAgo * 3600000L).ToString();
        PlayerPrefs.SetString(GameConstants.dailySpinInMiliSecondsToStore, spinTime);
        // Cleared after the first start, so the count below holds only what the reload scheduled.
        LocalNotifications.scheduled.Clear();

        EngineHost.LoadScene("Main Menu");
        Host.Wait(1f);

        Assert.Equal(opens, Host.Find("DailySpin") != null);
        Assert.Equal(opens ? 1 : 0, LocalNotifications.scheduled.Count);
        // Opening the wheel rewrites the stored spin time, and a wheel that stays closed leaves it
        // as it was.
        Assert.Equal(opens, PlayerPrefs.GetString(GameConstants.dailySpinInMiliSecondsToStore) != spinTime);
    }

    [Fact]
    public void GameCenterDialogueSignsInAndOutAndTheTrophiesShowTheLeaderboardOnlyWhenSignedIn()
    {
        // Signed out before the start, so the dialogue first offers sign-in; finally signs out
        // again so later tests don't begin signed in.
        GoogleGameCenter.signOut();
        Host.Start(null);
        Host.Wait(1f);
        var console = new StringWriter();
        TextWriter output = Console.Out;
        // The game center writes to the console, so the output is captured here and put back in
        // finally.
        Console.SetOut(console);
        try
        {
            Assert.True(Host.Tap("SettingsButton"));
            Assert.True(Host.Tap("GameCenterButton"));
            Assert.NotNull(Host.Find("GameCenterPopup/GameCenterDialogue"));
            Assert.True(Host.Tap("SignInButton"));
            Assert.True(GoogleGameCenter.isSignedIn());
            Host.Wait(1f);
            Assert.Null(Host.Find("GameCenterPopup"));

            Assert.True(Host.Tap("Trophies"));
            Assert.Contains("[game center] leaderboard " + GameConstants.leaderboard_high_scores, console.ToString());

            Assert.True(Host.Tap("SettingsButton"));
            Assert.True(Host.Tap("GameCenterButton"));
            Assert.True(Host.Tap("SignOutButton"));
            Assert.False(GoogleGameCenter.isSignedIn());
            Host.Wait(1f);

            // Emptied so that DoesNotContain below checks only what the second Trophies tap wrote.
            console.GetStringBuilder().Clear();
            Assert.True(Host.Tap("Trophies"));
            Assert.DoesNotContain("leaderboard", console.ToString());
            Assert.True(GoogleGameCenter.isSignedIn());     // it asked the player to sign in
        }
        finally
        {
            Console.SetOut(output);
            GoogleGameCenter.signOut();
        }
    }
}
