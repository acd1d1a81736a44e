// The start, as a new player meets it: the first-launch gift, the saved wallet, the sound toggle and the exit dialogue.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class StartTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temp prefs path, and
    /// saved games never cross between tests.
    /// </summary>
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    public void Dispose()
    {
        // File.Delete doesn't throw for a file that doesn't exist, which covers tests that start
        // with null and never write this file.
        File.Delete(prefsFile);
    }

    /// <summary>
    /// A null path starts with nothing saved, as the first-start tests show; a file path is read on
    /// start, so a Quit then a second start with it resumes the saved game.
    /// </summary>
    static void StartGame(string prefs)
    {
        // The one-second wait lets the menu settle before anything is tapped or read.
        Host.Start(prefs);
        Host.Wait(1f);
    }

    [Fact]
    public void FirstStartShowsTheGiftOnTheMainScreen()
    {
        StartGame(null);

        Assert.Equal("Main Menu", EngineHost.currentScene);
        Assert.NotNull(Host.Find("MainScreen/PlayButton"));
        Assert.NotNull(Host.Find("FirstTimeReward"));
        // These are the starting totals a new player gets with the gift.
        Assert.Equal("5000", TextOf("CoinsText"));
        Assert.Equal("0", TextOf("GemsText"));
        Assert.Equal("0", TextOf("TrophiesText"));
        Assert.Equal("5", TextOf("EnergyText"));
        Assert.Equal("5", TextOf("CandiesText"));
        // With energy full, the bar shows the count and no refill timer.
        Assert.Null(Host.Find("EnergyTimerText"));

        Assert.True(Host.Tap("CollectButton"));
        Assert.Null(Host.Find("FirstTimeReward"));
    }

    [Fact]
    public void SecondStartKeepsTheSavedWalletAndGivesNoSecondGift()
    {
        StartGame(prefsFile);
        // Spent before Quit so it is saved; the second start reads the same file and shows 5000 −
        // 100 = 4900.
        ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME(100);
        Host.Quit();

        StartGame(prefsFile);

        Assert.Null(Host.Find("FirstTimeReward"));
        // The first-time gift is not added again on top of the saved wallet.
        Assert.Equal("4900", TextOf("CoinsText"));
        Assert.Equal("5", TextOf("EnergyText"));
        Assert.Equal("5", TextOf("CandiesText"));
    }

    [Fact]
    public void EmptyEnergyShowsTheRefillTimerOnTheBar()
    {
        StartGame(prefsFile);
        // All 5 energy are used, so the second start finds the bar empty.
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(5);
        Host.Quit();

        StartGame(prefsFile);

        Assert.Null(Host.Find("EnergyText"));
        // The timer starts at 60:0 but may already read 59:ss by the time it is read; three
        // seconds later it must be in the 59th minute.
        Assert.Matches("^(60:0|59:[0-9]+)$", TextOf("EnergyTimerText"));
        Host.Wait(3f);
        Assert.StartsWith("59:", TextOf("EnergyTimerText"));
    }

    [Fact]
    public void SoundToggleChangesTheSavedSoundStatus()
    {
        StartGame(prefsFile);
        // The sound toggle only exists once the settings fan is open.
        Assert.Null(Host.Find("SoundToggle"));
        Assert.True(Host.Tap("SettingsButton"));
        Assert.Equal("SoundOn", Host.Find("SoundToggle").GetComponent<Image>().sprite.name);

        Assert.True(Host.Tap("SoundToggle"));

        // The default of 1 makes a missing key count as on, so 0 here can only come from the tap.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.soundStatus, 1));
        Assert.Equal("SoundOff", Host.Find("SoundToggle").GetComponent<Image>().sprite.name);
        Host.Quit();

        StartGame(prefsFile);
        // The off status survives the restart, and a second tap turns it back on.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.soundStatus, 1));
        Host.Tap("SettingsButton");
        Assert.Equal("SoundOff", Host.Find("SoundToggle").GetComponent<Image>().sprite.name);
        Host.Tap("SoundToggle");
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.soundStatus, 1));
    }

    [Fact]
    public void MusicToggleStopsTheMusicAndItStaysOffNextStart()
    {
        StartGame(prefsFile);
        // Music plays on start when nothing has turned it off.
        Assert.True(SoundManager._instance.musicAudioSource.isPlaying);

        Host.Tap("SettingsButton");
        Assert.True(Host.Tap("MusicToggle"));

        Assert.False(SoundManager._instance.musicAudioSource.isPlaying);
        Assert.Equal("MusicOff", Host.Find("MusicToggle").GetComponent<Image>().sprite.name);
        Host.Quit();

        StartGame(prefsFile);
        Assert.False(SoundManager._instance.musicAudioSource.isPlaying);
    }

    [Fact]
    public void SettingsFanFoldsBackOnASecondTap()
    {
        StartGame(null);
        Host.Tap("SettingsButton");
        Assert.NotNull(Host.Find("MoreAppsButton"));

        // The second tap folds the fan; half a second lets it close before the buttons are
        // checked.
        Host.Tap("SettingsButton");
        Host.Wait(0.5f);

        Assert.Null(Host.Find("SoundToggle"));
        Assert.Null(Host.Find("MoreAppsButton"));
    }

    [Fact]
    public void EscapeOpensTheExitDialogueAndPlayOnClosesIt()
    {
        StartGame(null);

        Host.Key("Escape");
        Assert.NotNull(Host.Find("ExitDialogue"));

        // Play On closes the dialogue without asking the engine to quit; Quit then does ask.
        Assert.True(Host.Tap("ExitDialogue/PlayOnButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("ExitDialogue"));
        Assert.False(EngineHost.quitRequested);

        Host.Key("Escape");
        Assert.True(Host.Tap("ExitDialogue/QuitButton"));
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void ComingUpPageOpensAndCloses()
    {
        StartGame(null);

        Assert.True(Host.Tap("ComingUpButton1"));
        Assert.NotNull(Host.Find("ComingUpPage1"));
        // Once its page is open, the coming-up button's animation stops.
        Assert.False(Host.Find("ComingUpButton1").GetComponent<Animator>().enabled);

        Assert.True(Host.Tap("ComingUpPage1/CloseButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("ComingUpPages"));
    }

    [Fact]
    public void ConsoleAnswersAWrongWaitOrKeyAndGoesOnToSave()
    {
        StartGame(prefsFile);
        var output = new StringWriter();

        // Each line is a console command: a wait with no number or a word, a bare key, and a key
        // whose name has the wrong case each get an answer, and the script goes on to show the
        // dialogue and quit.
        Host.Run(new StringReader("wait\nwait two\nkey\nkey escape\nkey Escape\nshow ExitDialogue\nquit\n"), output);

        Assert.Contains("(wait takes seconds, not )", output.ToString());
        Assert.Contains("(wait takes seconds, not two)", output.ToString());
        Assert.Contains("(no key escape)", output.ToString());
        Assert.Contains("QuitButton", output.ToString());
        // Quitting from the console still leaves the prefs file saved.
        Assert.True(File.Exists(prefsFile));
    }
}
