// The kitchen of world 0 ("GamePlay"): serving, discarding, patience, the level's end, pause and rate, played from the main menu;
// then the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Screen;

[Collection("engine")]
public class GamePlayTests
{
    // A saved game with the levels before this one done, then Play, the level on the map and its target screen's play.
    static GameManager PlayFromMap(int level, int keys = 0)
    {
        SavedGame(level, keys);
        Assert.True(Host.Tap("PlayButton"));
        Assert.True(Host.Tap("Level" + level));
        Assert.True(Host.Tap("PlayLevelButton"));
        Host.Wait(4f);
        Assert.Equal("GamePlay", EngineHost.currentScene);
        // The GameManager is returned for tests that read its coins, thumbs up or status.
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    // The same level loaded straight away, for the rules.
    internal static GameManager Load(int level, string scene = "GamePlay")
    {
        Host.Start(null);
        // Unlike PlayFromMap there is no map: the economy is set for the level's first sub-level
        // before the scene loads.
        ItemsEconomy.instance.initializeData(level, 1);
        EngineHost.LoadScene(scene);
        Host.Wait(4f);
        return Host.Find("GameManager").GetComponent<GameManager>();
    }

    // The items the order bubble shows, orders apart.
    internal static string Bubble(string customer)
    {
        // Order1 to Order3, and Item1 to Item4 in each, are looked up, and missing ones are
        // skipped, so a served order drops out. Sprite names are joined by spaces and orders by "
        // | ". For example, "cakeSprite | fishPlateSprite fishSprite fries_L_Sprite" becomes the
        // fish order alone once the cake is served.
        return string.Join(" | ", Enumerable.Range(1, 3).Select(i => Host.Find(customer + "/OrderBox/Order" + i)).Where(o => o != null)
            .Select(o => string.Join(" ", Enumerable.Range(1, 4).Select(k => Host.Find(customer + "/OrderBox/" + o.name + "/Item" + k)).Where(k => k != null)
                .Select(k => k.GetComponent<Image>().sprite.name))));
    }

    // Raw food to the first stove, cooked, then onto a plate.
    static void Cook(string food, string stove)
    {
        Assert.True(Host.Tap(food));
        // 4.3 s covers the 0.2 s of placing and the first stove's 4 s of cooking, well short of
        // its 6 s burn.
        Host.Wait(4.3f);
        Assert.True(Host.Tap(stove + "/" + food + "(Clone)"));
    }

    // What a player does for an order id of world 0.
    static void Serve(string id)
    {
        // An id's letter is the dish and its digit the number of items. A burger takes tomato,
        // then ketchup; a fish takes lettuce, then sauce.
        string[] addOns = id[0] == 'A' ? new[] { "Tomato", "Ketchup" } : new[] { "Lettuce", "Sauce" };
        switch (id[0])
        {
            case 'A':
            case 'B':
                Cook(id[0] == 'A' ? "Patty" : "Fish", id[0] == 'A' ? "PattyStove1" : "FishStove1");
                // id[1] - '1' is char arithmetic: "A3" gives '3' - '1' = 2 add-ons, and "A1" none.
                for (int i = 0; i < id[1] - '1'; i++)
                    Assert.True(Host.Tap(addOns[i]));
                Assert.True(Host.Tap(id[0] == 'A' ? "BurgerPlate1" : "FishPlate1"));
                break;
            case 'C':
                Assert.True(Host.Tap("CakeMaker"));
                // The cake takes a while, so the tap is retried for up to 6 s until the cake is on
                // the holder.
                Assert.True(WaitFor(() => Host.Tap("CakeHolder1/Cake(Clone)"), 6f));
                break;
            case 'D':
                // Juice needs no tap to start; the glass is tapped once it reports itself filled.
                Assert.True(WaitFor(() => Host.Find("JuiceGlass1").GetComponent<Glass>().isFilled, 6f));
                Assert.True(Host.Tap("JuiceGlass1"));
                break;
        }
        Host.Wait(0.5f);
    }

    // Serves whoever waits, order by order, until the level ends.
    internal static void PlayToTheEnd(Action<string> serve = null)
    {
        CustomerManager customers = Host.Find("CustomerManager").GetComponent<CustomerManager>();
        // Gives the first order of any waiting customer, skipping "Garbage_Customer", or null when
        // no one waits.
        Func<string> next = () => customers.customerOnTableList.Where(c => c.isWaiting).SelectMany(c => c.orderID).FirstOrDefault(o => o != "Garbage_Customer");
        // Keeps serving while an order turns up within 10 s. It stops once any popup shows
        // (complete, warning or rate) or nothing waits for 10 s. A caller may pass its own serve
        // in place of Serve.
        while (WaitFor(() => Host.Find("Popups") != null || next() != null, 10f) && Host.Find("Popups") == null)
            (serve ?? Serve)(next());
        Host.Wait(1f);
    }

    [Fact]
    public void CustomersComeWithTheirOrdersAndPayForFishCakeJuiceAndBurgers()
    {
        PlayFromMap(7, keys: 1);
        int wallet = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        // Level 7's first customer has a single order of four items.
        Assert.Equal("fishPlateSprite fishSprite fries_L_Sprite Rice_S_Sprite", Bubble("Customer1"));

        Assert.True(Host.Tap("Fish"));
        // The fish goes onto the stove at once; 4.3 s later the timer shows it cooked and counting
        // toward burnt.
        Assert.NotNull(Host.Find("FishStove1/Fish(Clone)"));
        Host.Wait(4.3f);
        Assert.Equal("BurningTimer", SpriteOf("FishStove1/Timer"));
        Assert.True(Host.Tap("FishStove1/Fish(Clone)"));
        Assert.True(Host.Tap("Lettuce"));
        Assert.True(Host.Tap("Sauce"));
        // The add-ons sit on the plate as items before the plate is tapped to serve.
        Assert.NotNull(Host.Find("FishPlate1/Items/Sauce(Clone)"));
        Assert.True(Host.Tap("FishPlate1"));
        Host.Wait(1.2f);

        Assert.Equal("+14", TextOf("Customer1/CoinsText"));   // fish 8, lettuce 3, sauce 3; the first dish has no combo
        Assert.Equal((wallet + 14).ToString(), TextOf("CoinsBar/CoinsText"));
        Assert.Equal("1", TextOf("TargetBar/TargetText"));
        Host.Wait(1f);
        // The bar counts dishes toward a target of 6: one served fills 1/6, and customer 3 brings
        // it to 6.
        Assert.Equal(1f / 6f, Host.Find("TargetFill").GetComponent<Image>().fillAmount, 3);
        Assert.Null(Host.Find("Customer1"));

        Assert.Equal("cakeSprite | fishPlateSprite fishSprite fries_L_Sprite", Bubble("Customer2"));
        // Each served order leaves the bubble at once. After both, customer 2 leaves and the count
        // is 1 + 2 = 3.
        Serve("C1");
        Assert.Equal("fishPlateSprite fishSprite fries_L_Sprite", Bubble("Customer2"));
        Serve("B2");
        Host.Wait(1.5f);
        Assert.Null(Host.Find("Customer2"));
        Assert.Equal("3", TextOf("TargetBar/TargetText"));

        // Served orders leave the bubble; the customer pays, and counts, when all are served.
        Assert.Equal("juiceSprite | SteakSprite Mix_Vegi_Sprite kitchupSprite | fishPlateSprite fishSprite fries_L_Sprite", Bubble("Customer3"));
        Serve("D1");
        // The burger is built by hand with a bun, which Serve does not add.
        Cook("Patty", "PattyStove1");
        Assert.True(Host.Tap("Bun"));
        Assert.True(Host.Tap("Tomato"));
        Assert.True(Host.Tap("Ketchup"));
        Assert.NotNull(Host.Find("BurgerPlate1/Items/Bun(Clone)"));
        Assert.True(Host.Tap("BurgerPlate1"));
        Host.Wait(1f);
        Assert.Equal("fishPlateSprite fishSprite fries_L_Sprite", Bubble("Customer3"));
        Assert.Equal("3", TextOf("TargetBar/TargetText"));
        Serve("B2");
        Host.Wait(0.7f);
        Assert.Equal("+31", TextOf("Customer3/CoinsText"));   // juice 6, burger 14, fish 11
        Assert.Equal("6", TextOf("TargetBar/TargetText"));
        // This is at least the three customers' pay; combo coins may come on top, hence the >=.
        Assert.True(ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME >= wallet + 14 + 17 + 31);
    }

    [Fact]
    public void BurntItemsAndPlatesNobodyOrderedGoToTheTrash()
    {
        PlayFromMap(2);
        Assert.True(Host.Tap("Patty"));
        // 10.5 s is past 0.2 + 4 + 6 = 10.2 s, so the patty is burnt.
        Host.Wait(10.5f);
        Assert.Equal("PattyBurnt", SpriteOf("PattyStove1/Patty(Clone)/Look"));
        // Tapping a burnt patty throws it away and shows the trash tutorial, which its background
        // closes.
        Assert.True(Host.Tap("PattyStove1/Patty(Clone)"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("PattyStove1/Patty(Clone)"));
        Assert.NotNull(Host.Find("TrashTutorialBar"));
        Assert.True(Host.Tap("TrashTutorialBg"));
        Assert.Null(Host.Find("TrashTutorialBar"));

        // Level 2 orders no fish: one tap on the plate keeps it, a double tap throws it away.
        Cook("Fish", "FishStove1");
        // A single tap on a plate no one ordered leaves it as it is; two taps in a row empty it
        // but keep the plate.
        Assert.True(Host.Tap("FishPlate1"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("FishPlate1/Items/Fish(Clone)"));
        Assert.True(Host.Tap("FishPlate1"));
        Assert.True(Host.Tap("FishPlate1"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("FishPlate1"));
        Assert.Null(Host.Find("FishPlate1/Items/Fish(Clone)"));
        // Nothing was served, so the target is still 0.
        Assert.Equal("0", TextOf("TargetBar/TargetText"));
    }

    [Fact]
    public void CustomerTurnsAngryAtHalfTimeAndLeavesAtTheEndPayingWhatWasServed()
    {
        PlayFromMap(3);
        // The test waits until customer 2 shows both orders, then serves the juice; the customer
        // stays happy.
        Assert.True(WaitFor(() => Bubble("Customer2") == "fishPlateSprite fishSprite | juiceSprite", 6f));
        Serve("D1");
        Assert.Equal("fishPlateSprite fishSprite", Bubble("Customer2"));
        Assert.Equal("CustomerHappy", SpriteOf("Customer2/Body/Face"));

        // Two orders: 60 / 2 = 30 seconds of patience, angry after 15.
        Host.Wait(13f);
        Assert.Null(Host.Find("Customer2/AngryGlow"));
        Host.Wait(2f);
        Assert.Equal("CustomerAngry", SpriteOf("Customer2/Body/Face"));
        Assert.NotNull(Host.Find("Customer2/AngryGlow"));
        Assert.NotNull(Host.Find("Candies/CandyHighlight"));

        // When patience runs out the order box goes, and the customer pays +6 for the juice alone.
        Assert.True(WaitFor(() => Host.Find("Customer2/OrderBox") == null, 16f));
        Assert.Equal("+6", TextOf("Customer2/CoinsText"));
        Assert.Equal("6", TextOf("TargetBar/TargetText"));   // customer 1 left angry before with nothing
    }

    [Fact]
    public void ReachingTheTargetCompletesTheLevelWithItsRewardsAndNextGoesToTheMap()
    {
        PlayFromMap(2);
        // Cleared, so the leaderboard entry can only come from this completion.
        GoogleGameCenter.scores.Clear();
        int gems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        int trophies = ItemsEconomy.instance.TROPHIES_OWN;
        // Every order is served until a popup shows; the extra 4 s lets the level-complete screen
        // fill in.
        PlayToTheEnd();
        Host.Wait(4f);

        GameManager gm = Host.Find("GameManager").GetComponent<GameManager>();
        Assert.NotNull(Host.Find("LevelComplete"));
        Assert.Null(Host.Find("GamePlayUI"));
        Assert.Equal("Level 2 - 1", TextOf("LevelComplete/LevelText"));
        Assert.Equal(gm.currentCoins.ToString(), TextOf("TotalCoinsText"));
        // Level 2's rewards are 2 gems, no key and 5 trophies, and the trophies are also posted to
        // the high-score leaderboard.
        Assert.Equal("2", TextOf("GemsText"));
        Assert.Equal(gems + 2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
        Assert.Equal("0", TextOf("KeyText"));
        Assert.Equal(trophies + 5, ItemsEconomy.instance.TROPHIES_OWN);
        Assert.Equal("5", TextOf("TrophiesText"));
        Assert.Equal(trophies + 5, GoogleGameCenter.scores[GameConstants.leaderboard_high_scores]);
        Assert.Equal("+" + gm.getComboCoins(), TextOf("ComboText"));
        // Completion is saved under these two PlayerPrefs keys; in the missed-target test the
        // first one stays 0.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 3));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + 2));
        Assert.NotNull(Host.Find("OfferPacks"));

        int wallet = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        Assert.Equal("2x Coins", TextOf("LevelComplete/WatchVideoButton/WatchVideoText"));
        // Watching the video adds twice the level's coins to the wallet, and then the button goes.
        Assert.True(Host.Tap("LevelComplete/WatchVideoButton"));
        Host.Wait(3f);
        Assert.Equal(wallet + 2 * gm.currentCoins, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
        Assert.Null(Host.Find("LevelComplete/WatchVideoButton"));

        // Next returns to the main menu's map, where level 3 now shows the unlock stone.
        Assert.True(Host.Tap("NextButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        Assert.NotNull(Host.Find("LevelSelection"));
        Assert.Equal("UnlockStone", SpriteOf("Level3"));
    }

    [Fact]
    public void MissingTheTargetWarnsOpensTheShopWithoutGemsAndNoFailsForOneEnergy()
    {
        PlayFromMap(2);
        // No one is served, so level 2 runs out of customers and warns within 60 s.
        Assert.True(WaitFor(() => Host.Find("WarningDialogue") != null, 60f));
        Host.Wait(2f);
        Assert.Equal("Out of Customers!", TextOf("WarningHeading"));
        Assert.Equal("Want 4 Customers More?", TextOf("WarningText"));
        // The gem price is only checked to lie between 30 and 39.
        Assert.InRange(int.Parse(TextOf("GemsPriceText")), 30, 39);

        // Without enough gems, Buy opens the shop; closing the shop returns to the same warning.
        Assert.True(Host.Tap("WarningDialogue/BuyButton"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("ShopDialogue"));
        Assert.True(Host.Tap("ShopDialogue/CloseButton"));
        Host.Wait(1f);
        Assert.NotNull(Host.Find("WarningDialogue"));

        // No fails the level: 0 of 3, energy at 4, and the completion key still 0.
        Assert.True(Host.Tap("WarningDialogue/NoButton"));
        Host.Wait(1f);
        Assert.Equal("Level 2 - 1", TextOf("LevelFailed/LevelText"));
        Assert.Equal("0", TextOf("LevelFailed/TargetText"));
        Assert.Equal("/3", TextOf("LevelFailed/TargetTotalText"));
        Assert.Equal(4, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.levelNumber + 3));

        // Home from the failed screen lands on the main screen, not the map.
        Assert.True(Host.Tap("LevelFailed/HomeButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        Assert.NotNull(Host.Find("MainScreen/PlayButton"));
        Assert.Null(Host.Find("LevelSelection"));
    }

    [Fact]
    public void PauseStopsTheKitchenContinueGoesOnAndExitCostsOneEnergy()
    {
        PlayFromMap(4);
        Host.Wait(2f);
        // At level 4 the task text is a clock; it is read here before pausing.
        string clock = TextOf("TaskText");
        Assert.True(Host.Tap("PauseButton"));
        Host.Wait(0.5f);
        Assert.NotNull(Host.Find("PauseDialogue"));
        Assert.Null(Host.Find("GamePlayUI"));
        // While paused, the patience bar keeps its value for 5 s.
        float patience = Host.Find("Customer1/PatienceBar/Patience").GetComponent<Image>().fillAmount;
        Host.Wait(5f);
        Assert.Equal(patience, Host.Find("Customer1/PatienceBar/Patience").GetComponent<Image>().fillAmount);

        Assert.True(Host.Tap("ContinueButton"));
        Host.Wait(0.5f);
        Assert.Null(Host.Find("Popups"));
        // Continue resumes from the same clock; 2 s later it is 1 or 2 lower, allowing for a
        // partly elapsed second.
        Assert.Equal(clock, TextOf("TaskText"));
        Host.Wait(2f);
        Assert.InRange(int.Parse(TextOf("TaskText")), int.Parse(clock) - 2, int.Parse(clock) - 1);

        // Escape shows the exit dialogue, and No returns to play.
        Host.Key("Escape");
        Host.Wait(0.5f);
        Assert.NotNull(Host.Find("ExitDialogue"));
        Assert.True(Host.Tap("ExitDialogue/NoButton"));
        Host.Wait(0.5f);
        Assert.NotNull(Host.Find("GamePlayUI"));

        Assert.True(Host.Tap("PauseButton"));
        Host.Wait(0.5f);
        // Exit in the pause dialogue, then Yes, leaves to the main menu with energy at 4.
        Assert.True(Host.Tap("ExitButton"));
        Host.Wait(0.5f);
        Assert.True(Host.Tap("ExitDialogue/YesButton"));
        Host.Wait(1f);
        Assert.Equal("Main Menu", EngineHost.currentScene);
        Assert.Equal(4, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
    }

    [Fact]
    public void RateDialogueComesOnTheFifthCompletionAndReplayPlaysTheLevelAgain()
    {
        PlayFromMap(2);
        string[] answers = { "NotNowButton", "DontLikeButton", "LikeButton" };
        for (int round = 0; round < answers.Length; round++)
        {
            string answer = answers[round];
            // Each round sets the counter to 5 and clears the answer flag and the recorded calls,
            // so this completion shows the rate dialogue instead of LevelComplete.
            PlayerPrefs.SetInt(GameConstants.dialogueCounter, 5);
            PlayerPrefs.SetInt("callRateDialogue", 0);
            ConsoliGSSUtills.calls.Clear();
            PlayToTheEnd();
            Assert.Null(Host.Find("LevelComplete"));
            Assert.True(Host.Tap("RateDialogue/" + answer));
            Host.Wait(3f);

            // After answering, LevelComplete follows and the counter restarts at 1. The flag is 1
            // unless the answer was Not Now; Like opens the rating and Don't Like the feedback
            // mail.
            Assert.Equal("Level 2 - 1", TextOf("LevelComplete/LevelText"));
            Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.dialogueCounter));
            Assert.Equal(answer == "NotNowButton" ? 0 : 1, PlayerPrefs.GetInt("callRateDialogue"));
            Assert.Equal(answer == "LikeButton", ConsoliGSSUtills.calls.Contains("openRateApp"));
            Assert.Equal(answer == "DontLikeButton", ConsoliGSSUtills.calls.Contains("sendFeedbackEmail"));

            Assert.True(Host.Tap("ReplayButton"));
            Host.Wait(1f);
            Assert.Equal("Main Menu", EngineHost.currentScene);
            // Replay leads back to the level's target screen. The first two rounds play the level
            // again; the last round stops there.
            if (round < 2)
            {
                Assert.Equal("Level 2 - 1", TextOf("LevelNumberText"));   // the target screen of the level just played
                Assert.True(Host.Tap("PlayLevelButton"));
                Host.Wait(4f);
            }
        }
    }

    // ---- The rules ----

    [Fact]
    public void APlateServesTheCustomerWhoseOrderItMatchesWhateverTheOrderOfItsAddOns()
    {
        Load(5);
        Assert.Equal("SteakSprite Mix_Vegi_Sprite kitchupSprite", Bubble("Customer1"));   // A3

        Cook("Patty", "PattyStove1");
        Assert.True(Host.Tap("Ketchup"));
        Assert.True(Host.Tap("BurgerPlate1"));   // steak and ketchup make no order
        Host.Wait(1f);
        Assert.NotNull(Host.Find("BurgerPlate1/Items/Ketchup(Clone)"));
        Assert.Equal("SteakSprite Mix_Vegi_Sprite kitchupSprite", Bubble("Customer1"));

        // Adding the tomato completes A3 even though the ketchup went on first, so the plate
        // serves and empties.
        Assert.True(Host.Tap("Tomato"));
        Assert.True(Host.Tap("BurgerPlate1"));
        Host.Wait(1f);
        Assert.Null(Host.Find("Customer1/OrderBox/Order1"));
        Assert.Null(Host.Find("BurgerPlate1/Items/Ketchup(Clone)"));
    }

    [Theory]
    [InlineData(4, 6)]   // the first stove
    [InlineData(3, 9)]   // after the stove's upgrade
    public void FoodCooksInTheStovesTimeThenBurnsInItsBurnTime(int cook, int burn)
    {
        Host.Start(null);
        // The fish stove's times are set before the economy and the scene are prepared.
        ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE = cook;
        ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE = burn;
        ItemsEconomy.instance.initializeData(2, 1);
        EngineHost.LoadScene("GamePlay");
        Host.Wait(1f);

        Assert.True(Host.Tap("Fish"));
        CookingItem fish = Host.Find("FishStove1/Fish(Clone)").GetComponent<CookingItem>();
        // Each edge is checked 0.1 s before and after. With cook 4 and burn 6 the fish is raw at
        // 4.1 s, cooked at 4.3 s, not burnt at 10.1 s and burnt at 10.3 s.
        Host.Wait(0.2f + cook - 0.1f);   // placing takes 0.2 s
        Assert.False(fish.isCooked);
        Host.Wait(0.2f);
        Assert.True(fish.isCooked);
        Host.Wait(burn - 0.2f);
        Assert.False(fish.isBurnt);
        Host.Wait(0.2f);
        Assert.True(fish.isBurnt);
        // A burnt item no longer counts as cooked.
        Assert.False(fish.isCooked);
    }

    [Fact]
    public void PatienceGrowsWithTheOrdersAndAnAngryCustomerPaysButGivesNoThumbsUp()
    {
        // Level 7: a customer's time is 60 s; its first three customers order 1, 2 and 3 dishes.
        Load(7);
        Host.Wait(12.5f);
        float[] before = Enumerable.Range(1, 3).Select(i => Host.Find("Customer" + i + "/PatienceBar/Patience").GetComponent<Image>().fillAmount).ToArray();
        Host.Wait(3f);
        float[] after = Enumerable.Range(1, 3).Select(i => Host.Find("Customer" + i + "/PatienceBar/Patience").GetComponent<Image>().fillAmount).ToArray();
        // Each bar's drop over 3 s gives its full time: a fall of 0.1 in 3 s means 3 / 0.1 = 30 s.
        Assert.Equal(new[] { 20.0, 30.0, 60.0 }, Enumerable.Range(0, 3).Select(i => Math.Round(3.0 / (before[i] - after[i]))));

        GameManager gm = Load(2);
        // After 11 s customer 1 is angry. Serving still pays +8 but brings no thumbs up, and level
        // 2's target stays 0.
        Host.Wait(11f);
        Assert.Equal("CustomerAngry", SpriteOf("Customer1/Body/Face"));
        Serve("A1");
        Host.Wait(0.7f);
        Assert.Equal("+8", TextOf("Customer1/CoinsText"));
        Assert.Equal(8, gm.currentCoins);
        Assert.Equal(0, gm.thumbsUp);
        Assert.Equal("0", TextOf("TargetBar/TargetText"));
    }

    [Theory]
    [InlineData(2, 3, "LevelComplete", null)]
    [InlineData(2, 2, "WarningDialogue", "Out of Customers!")]
    [InlineData(3, 20, "LevelComplete", null)]
    [InlineData(4, 3, "WarningDialogue", "Out of Time!")]
    public void TheTaskDecidesCompleteOrWarningAndGemsBuyMoreCustomersOrTime(int level, int reached, string dialogue, string heading)
    {
        // What the task counts stands at "reached"; nobody is served until every customer has left.
        GameManager gm = Load(level);
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 40;
        // All three counters are set, so whichever one the task uses reads "reached". Level 2
        // completes at 3 and warns at 2; level 4 warns that time is up.
        gm.thumbsUp = gm.currentCoins = gm.serveDishes = reached;
        Assert.True(WaitFor(() => Host.Find("Popups") != null, 70f));
        Host.Wait(2f);
        Assert.NotNull(Host.Find(dialogue));
        if (heading == null)
            return;

        Assert.Equal(heading, TextOf("WarningHeading"));
        // The price and the time left are read before buying; afterwards the gems drop by exactly
        // the price.
        int price = int.Parse(TextOf("GemsPriceText"));
        Text clock = gm.uiManager.timerOrCustomer.textOfTask;
        int left = int.Parse(clock.text);
        Assert.True(Host.Tap("WarningDialogue/BuyButton"));
        Host.Wait(2f);
        Assert.Equal(40 - price, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
        Assert.NotNull(Host.Find("GamePlayUI"));
        // Level 4 gains about 40 s on its clock (38 to 40 after the 2 s wait); the other levels
        // get a new customer with an order within 4 s.
        if (level == 4)
            Assert.InRange(int.Parse(clock.text), left + 38, left + 40);
        else
            Assert.True(WaitFor(() => Host.Find("Customer1/OrderBox/Order1") != null, 4f));
    }

    [Fact]
    public void ASecondDishServedWhileTheComboRunsKeepsTheCombo()
    {
        Load(2);
        Host.Wait(2f);
        // The cake is started before A1 is served, so it is ready while the combo from the first
        // dish still runs.
        Assert.True(Host.Tap("CakeMaker"));
        Serve("A1");
        Assert.True(WaitFor(() => Host.Tap("CakeHolder1/Cake(Clone)"), 6f));
        Host.Wait(6f);   // past the first dish's 3 + 2 s, within the second's 3 + 2 + 2 s
        // The second combo star is lit and the combo circle has not run out.
        Assert.True(Host.Find("ComboStar2").GetComponent<Image>().enabled);
        Assert.True(Host.Find("ComboCircle").GetComponent<Image>().fillAmount > 0f);
    }

    [Fact]
    public void BuyingMoreCustomersRightAwayLetsTheKitchenGoOn()
    {
        Load(2);   // no bonus-level key saved: a level of its customers
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 40;
        Assert.Equal("3", TextOf("TaskText"));   // customers still to come
        Assert.True(WaitFor(() => Host.Find("WarningDialogue") != null, 70f));
        Assert.Null(Host.Find("LevelOver"));
        Host.Wait(0.5f);   // before the dialogue stops the kitchen
        Assert.True(Host.Tap("WarningDialogue/BuyButton"));
        Host.Wait(2f);
        // Play goes on at normal speed, and a new customer orders within 4 s.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(WaitFor(() => Host.Find("Customer1/OrderBox/Order1") != null, 4f));
    }

    [Fact]
    public void ASecondCandyGoesToTheOtherAngryCustomer()
    {
        Load(2);
        ItemsEconomy.instance.SET_GET_TOTAL_CANDIES_OF_GAME = 5;
        // Both of the first two customers must be angry before the candies are used.
        Assert.True(WaitFor(() => SpriteOf("Customer1/Body/Face") == "CustomerAngry" && SpriteOf("Customer2/Body/Face") == "CustomerAngry", 20f));
        Assert.True(Host.Tap("Candies"));
        Host.Wait(0.5f);   // the first customer's patience is still filling up
        Assert.True(Host.Tap("Candies"));
        Host.Wait(1.5f);
        Assert.Equal("CustomerHappy", SpriteOf("Customer1/Body/Face"));
        Assert.Equal("CustomerHappy", SpriteOf("Customer2/Body/Face"));
        // Two taps calm both customers at one candy each: 5 becomes 3.
        Assert.Equal("3", TextOf("Candies/CandiesText"));
    }

    [Fact]
    public void ABunGoesToTheFirstPlateWithoutOne()
    {
        Host.Start(null);
        // Saved before the scene loads, so the kitchen has a BurgerPlate2.
        PlayerPrefs.SetInt(GameConstants.unlockPlates + "1", 1);
        ItemsEconomy.instance.initializeData(2, 1);
        EngineHost.LoadScene("GamePlay");
        Host.Wait(1f);
        Cook("Patty", "PattyStove1");
        Assert.True(Host.Tap("Bun"));
        Cook("Patty", "PattyStove1");
        Assert.True(Host.Tap("Bun"));
        Host.Wait(0.5f);
        // The first plate already has a bun, so the second bun lands on BurgerPlate2.
        Assert.NotNull(Host.Find("BurgerPlate2/Items/Bun(Clone)"));
    }

    [Fact]
    public void BreakingTheSideTargetFailsTheLevelWithoutAWarning()
    {
        GameManager gm = Load(13);   // no customer may get angry
        // No one is served, so a customer gets angry and the side target fails the level within 40
        // s.
        Assert.True(WaitFor(() => Host.Find("LevelFailed") != null, 40f));
        Assert.True(gm.sideTargetStatus);
        Assert.Null(Host.Find("WarningDialogue"));
        // sideTargetStatus is true, no warning came first, and the failed screen shows the
        // no-angry-customer target.
        Assert.Equal("NoAngryCustomer", SpriteOf("LevelFailed/SideTarget"));
    }
}
