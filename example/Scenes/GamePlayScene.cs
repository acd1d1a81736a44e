// The "GamePlay" scene and "GamePlay Little Inida": the managers, the kitchens (KitchenScene.cs, Kitchen1Scene.cs to Kitchen3Scene.cs), the customers, the HUD and the dialogues.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the plain variant; Build's littleIndia flag stays false here.
    /// </summary>
    static void GamePlay()
    {
        new GamePlayScene().Build();
    }
}

partial class GamePlayScene
{
    /// <summary>
    /// These fields are shared by the build steps spread over the partial class files and are
    /// filled in as Build goes.
    /// </summary>
    GameManager gm;
    UiMAnager ui;
    CustomerManager customers;
    GameComplete complete;
    Tutorial tutorial;
    /// <summary>
    /// Parent of every dialogue; it must exist before ShopDialogue, AutoServe and Dialogues run.
    /// </summary>
    Transform popups;
    /// <summary>
    /// The shop dialogue object, set before the kitchens are built and later handed to AutoServe
    /// and to the offer packs.
    /// </summary>
    GameObject shop;
    /// <summary>
    /// Reassigned by each kitchen builder: Kitchens sets kitchen0's, and Kitchen1 replaces it with
    /// its own.
    /// </summary>
    GameObject trash;

    public void Build(bool littleIndia = false)
    {
        // The GameManager is made first: its Start (the level's set-up) runs before the other Starts, which read it.
        Transform managers = Kit.Obj("Managers").transform;
        gm = Part<GameManager>("GameManager", managers);
        ui = Part<UiMAnager>("UiManager", managers);
        customers = Part<CustomerManager>("CustomerManager", managers);
        complete = Part<GameComplete>("GameComplete", managers);
        gm.offerPackManager = Part<OfferPackManager>("OfferPackManager", managers);
        // The cross links are set only once all four managers exist; each of the other three
        // points back to gm.
        gm.uiManager = ui;
        gm.customerManager = customers;
        gm.gameComplete = complete;
        ui.gameManager = gm;
        customers.gameManager = gm;
        complete.gameManager = gm;

        Transform backgrounds = Kit.Obj("Backgrounds").transform;
        // Little India gets four backgrounds, the other kitchens three; all start disabled.
        gm.bg = new Image[littleIndia ? 4 : 3];
        for (int i = 0; i < gm.bg.Length; i++)
        {
            gm.bg[i] = Kit.Img("Background" + i, backgrounds);
            gm.bg[i].enabled = false;
        }
        TableDecider tables = Part<TableDecider>("Tables", null);
        // Both table variants start inactive under the root-level Tables object.
        tables.tables = new[] { Kit.Img("Table", tables.transform, false).gameObject, Kit.Img("IndianTable", tables.transform, false).gameObject };

        popups = Kit.Img("Popups", null, false).transform;
        // Built early because AutoServe and OfferPacks take it; it needs popups and gm already
        // set.
        shop = ShopDialogue();
        // Little India builds only Kitchen3; otherwise the three world kitchens are built.
        if (littleIndia) Kitchen3(managers);
        else Kitchens(managers);
        Tutorial();
        // Customers must come before Hud, which loops over customers.customer to share the candy
        // highlight.
        Customers();
        Hud();
        // Dialogues run after Hud, so the popups already hold the auto-serve boost's dialogues
        // before the pause and level dialogues are added.
        Dialogues();
        Scenes.OfferPacks(null, gm.offerPackManager, shop.GetComponent<Shop>());
        Transform loading = Kit.Img("Loading", null, false).transform;
        ui.loading = loading.gameObject;
        ui.fillLoadingImage = Kit.Img("LoadingBar", loading);
        // The loading overlay starts inactive, with its bar empty.
        ui.fillLoadingImage.fillAmount = 0f;
    }

    // gplays[0..2]: one kitchen a world (world 1's in Kitchen1Scene.cs, world 2's in Kitchen2Scene.cs).
    void Kitchens(Transform managers)
    {
        Transform kitchens = Kit.Obj("Kitchens").transform;
        Transform kitchen0 = Kit.Obj("Kitchen0", kitchens).transform;
        Transform kitchen1 = Kit.Obj("Kitchen1", kitchens, false).transform;
        Transform kitchen2 = Kit.Obj("Kitchen2", kitchens, false).transform;
        // gplays is indexed by world; only kitchen0 starts active, while kitchen1 and kitchen2 are
        // made inactive.
        gm.gplays = new[] { kitchen0.gameObject, kitchen1.gameObject, kitchen2.gameObject };

        // Set before Kitchen0 runs; Kitchen1 later replaces the field with world 1's trash.
        trash = Kit.Img("Trash", kitchen0).gameObject;
        Kitchen0(kitchen0, managers);

        // unlockItemsbyLevel 4-7: world 1's add-ons, 8-11 world 2's, 12 the gol gappy maker (LevelsData's indexes).
        Kitchen1(kitchen1);
        // Kitchen2 is given the managers like Kitchen0, while Kitchen1 is not.
        Kitchen2(kitchen2, managers);
    }

    // Six customers walk in, one at a time, to four seats at the table; an order bubble holds up to three orders of four items.
    void Customers()
    {
        Transform root = Kit.Obj("Customers").transform;
        Transform door = Kit.Obj("CustomerDoor", root).transform;
        Transform street = Kit.Obj("CustomerStart", root).transform;
        // Seats are spaced 200 apart on x: Seat1 at 0 and Seat4 at 600.
        customers.customerStayPosition = new CustomerStayPosition[4];
        for (int i = 0; i < customers.customerStayPosition.Length; i++)
        {
            CustomerStayPosition seat = Part<CustomerStayPosition>("Seat" + (i + 1), root);
            seat.customerManager = customers;
            seat.timeToReachPosition = 0.3f;
            seat.timeToOutPosition = 0.3f;
            seat.transform.position = new Vector3(200f * i, 0f, 0f);
            customers.customerStayPosition[i] = seat;
        }
        Transform targetBar = Kit.Obj("TargetIconWay", root).transform;
        customers.customer = new Customer[6];
        for (int i = 0; i < customers.customer.Length; i++)
        {
            // All six customers start inactive; isMan alternates, so Customer1, 3 and 5 are men.
            Customer c = Part<Customer>("Customer" + (i + 1), root, false);
            c.customerManager = customers;
            c.isMan = i % 2 == 0;
            // Every customer shares the same door and street transforms, in that order.
            c.positionsOfCustomer = new[] { door, street };
            c.body = Kit.Obj("Body", c.transform);
            c.body.AddComponent<Animator>();
            Kit.Img("Shadow", c.body.transform);
            Kit.Img("Face", c.body.transform);
            // The order is waiting, happy, angry.
            c.bodySprites = new[] { Kit.Art("CustomerWaiting"), Kit.Art("CustomerHappy"), Kit.Art("CustomerAngry") };

            c.orderBox = Kit.Img("OrderBox", c.transform, false).gameObject;
            c.orders = new GameObject[3];
            // Three orders of four item images each gives 12 IngridientName components per
            // customer and 72 in all.
            for (int o = 0; o < c.orders.Length; o++)
            {
                c.orders[o] = Kit.Obj("Order" + (o + 1), c.orderBox.transform, false);
                for (int k = 0; k < 4; k++)
                    Kit.Add<Image>("Item" + (k + 1), c.orders[o].transform, false).gameObject.AddComponent<IngridientName>();
            }

            Transform patience = Kit.Img("PatienceBar", c.transform, false).transform;
            c.patienceBar = Kit.Img("Patience", patience);
            c.targetedImage = Kit.Img("TargetIcon", c.transform);
            c.targetedImage.enabled = false;
            // Coins, dishes and thumbs up come in the same order as the HUD target bar's and the
            // fail dialogue's sprites.
            c.imagesOfTarget = new[] { Kit.Art("CoinsTarget"), Kit.Art("DishesTarget"), Kit.Art("ThumbsUpTarget") };
            // Three anchors: a home point under the customer, the customer itself, and the target
            // bar transform that all customers share.
            c.positionsOfMoveTargetImages = new[] { Kit.Obj("TargetIconHome", c.transform).transform, c.transform, targetBar };
            c.coinsText = Kit.Label("CoinsText", c.transform);
            c.coinsText.enabled = false;
            c.textPositions = new[] { Kit.Obj("CoinsTextUp", c.transform).transform, c.coinsText.transform };
            c.coinsParticles = Kit.Obj("CoinsParticles", c.transform, false);
            c.Highlighting = Kit.Add<Animation>("AngryGlow", c.transform, false);
            c.ps = Kit.Obj("CandyParticles", c.transform, false);
            customers.customer[i] = c;
        }
    }

    // The HUD: it hides while a dialogue is up (GameManager.gamePlayUI), which stops the level clock until it resumes.
    void Hud()
    {
        Transform hud = Kit.Obj("GamePlayUI").transform;
        gm.gamePlayUI = hud.gameObject;

        gm.coinsForShowOnBar = Kit.Img("CoinsBar", hud);
        gm.coinsForShowOnBar.gameObject.AddComponent<Animation>();
        gm.textForCoins = Kit.Label("CoinsText", gm.coinsForShowOnBar.transform);
        gm.gemsForShowOnBar = Kit.Img("GemsBar", hud);
        gm.gemsForShowOnBar.gameObject.AddComponent<Animation>();
        gm.textForGems = Kit.Label("GemsText", gm.gemsForShowOnBar.transform);

        TargetedScript target = ImgPart<TargetedScript>("TargetBar", hud);
        target.uiManager = ui;
        target.targetedIcon = Kit.Img("TargetIcon", target.transform);
        // This order matches the customers' imagesOfTarget and the fail dialogue's
        // targetImageSprite.
        target.targetIconSprite = new[] { Kit.Art("CoinsTarget"), Kit.Art("DishesTarget"), Kit.Art("ThumbsUpTarget") };
        target.fillBar = Kit.Img("TargetFill", target.transform);
        target.targetCurrentText = Kit.Label("TargetText", target.transform);
        target.targetTotalText = Kit.Label("TargetTotalText", target.transform);
        target.sideTargetImage = Kit.Img("SideTarget", target.transform);
        // Index 0 is the no-side-target sprite; the same four appear in this order in LevelFailed.
        target.sideTargetSprites = new[] { Kit.Art("NoSideTarget"), Kit.Art("NoBurn"), Kit.Art("NoDispose"), Kit.Art("NoAngryCustomer") };
        ui.targetedScript = target;

        TimerOrCustomer clock = ImgPart<TimerOrCustomer>("TimerOrCustomer", hud);
        clock.uiManager = ui;
        clock.customerOrTimer = Kit.Img("TaskIcon", clock.transform);
        clock.customerOrTimerSprite = new[] { Kit.Art("TimeLeft"), Kit.Art("CustomersLeft") };
        clock.textOfTask = Kit.Label("TaskText", clock.transform);
        clock.timeToAdd = 40;   // the warning dialogue offers "40 Seconds More"
        ui.timerOrCustomer = clock;

        Combo combo = Part<Combo>("Combo", hud);
        combo.uiManager = ui;
        combo.comboTimer = 3f;
        combo.animateCircle = Kit.Img("ComboCircle", combo.transform);
        combo.animateCircle.fillAmount = 0f;
        // Three combo stars, all disabled to start with.
        combo.comboCounterImages = new Image[3];
        for (int i = 0; i < combo.comboCounterImages.Length; i++)
        {
            combo.comboCounterImages[i] = Kit.Img("ComboStar" + (i + 1), combo.transform);
            combo.comboCounterImages[i].enabled = false;
        }
        ui.combo = combo;

        Kit.Btn("PauseButton", hud, ui.clickOnPauseButton);
        // adButton holds the Animation added to the ad button, not the Button itself.
        gm.adButton = Kit.Btn("AdButton", hud, gm.clickOnAdsButton).gameObject.AddComponent<Animation>();

        // The lambda reads gm.candies when it is tapped, so the assignment a few lines below is in
        // place by then. Serialized runs before the fields are set, so it only fills those still
        // null.
        Candies candies = Kit.Btn("Candies", hud, () => gm.candies.OnClick()).gameObject.AddComponent<Candies>();
        Serialized(candies);
        candies.gameManager = gm;
        candies.parent = hud;
        candies.byDefaultUnlock = true;
        candies.textForCandies = Kit.Label("CandiesText", candies.transform);
        gm.candies = candies;
        // One inactive highlight is shared by all six customers.
        Animation candyHighlight = Kit.Add<Animation>("CandyHighlight", candies.transform, false);
        foreach (Customer c in customers.customer)
            c.CandyHighlight = candyHighlight;

        PowerUp powerUps = Part<PowerUp>("PowerUps", hud);
        powerUps.gameManager = gm;
        powerUps.positionStatus = new bool[4];
        powerUps.positions = new Transform[4];
        powerUps.powerUpImages = new Image[4];
        // This slot order differs from the target screen's boost row.
        string[] boosts = { "HappyCustomersBoost", "NoBurnBoost", "InstantCookBoost", "DoubleCoinsBoost" };
        for (int i = 0; i < boosts.Length; i++)
        {
            powerUps.positions[i] = Kit.Obj("BoostPlace" + (i + 1), powerUps.transform).transform;
            powerUps.powerUpImages[i] = Kit.Img(boosts[i], powerUps.transform, false);
        }
        gm.powerUps = powerUps;
        // The auto-serve lambda reads powerUps.autoServe when tapped, which AutoServe sets.
        AutoServe(hud, powerUps);

        gm.offerPackManager.offerButton = Kit.Img("OfferButton", hud).gameObject.AddComponent<Button>();
        // BonusHud reads ui.targetedScript, so it must follow the target bar set-up above.
        BonusHud(hud);
    }

    // The auto-serve boost: locked until level 18, then bought with gems (or taken from the player's stock).
    void AutoServe(Transform hud, PowerUp powerUps)
    {
        // Serialized runs right after AddComponent, before any field is set below.
        AutoServeCustomerBoost boost = Kit.Btn("AutoServeBoost", hud, () => powerUps.autoServe.clickOnPowerUp()).gameObject.AddComponent<AutoServeCustomerBoost>();
        Serialized(boost);
        boost.GetComponent<Image>().color = Color.gray;
        Kit.Img("ActiveGlow", boost.transform, false);
        Transform count = Kit.Img("BoostCount", boost.transform, false).transform;
        boost.textForNumberOfBoosts = Kit.Label("BoostCountText", count);
        boost.Particles = Kit.Obj("Particles", boost.transform, false);
        boost.powerUp = powerUps;
        boost.priceOfPowerUp = 10;
        powerUps.autoServe = boost;

        // These dialogues reuse child names such as BoostInfoDialogue and CloseButton, which
        // repeat across the popups, so a host command needs a path to reach one.
        GameObject info = Kit.Img("BoostInfoDialogue", popups, false).gameObject;
        boost.infoDialogue = info;
        boost.infoText = Kit.Label("InfoText", info.transform);
        Kit.Btn("CloseButton", info.transform, () => boost.clickOnCrossButtonOfDialogue(info));

        GameObject buy = Kit.Img("BoostBuyDialogue", popups, false).gameObject;
        boost.buyDialogue = buy;
        boost.buyInfoText = Kit.Label("BuyInfoText", buy.transform);
        boost.dialogueInformationPart = Kit.Obj("InformationPart", buy.transform, false);
        boost.textOfInformation = Kit.Label("InformationText", boost.dialogueInformationPart.transform);
        boost.moreGemsRequiredObject = Kit.Img("MoreGemsRequired", boost.dialogueInformationPart.transform, false).gameObject;
        boost.priceText = Kit.Label("PriceText", buy.transform);
        // The price label starts hidden.
        boost.priceText.gameObject.SetActive(false);
        // Both buttons start inactive and call the same clickOnOkButton.
        boost.buyBoostButton = Kit.Btn("BuyBoostButton", buy.transform, boost.clickOnOkButton, false).gameObject;
        boost.buyGemsButton = Kit.Btn("BuyGemsButton", buy.transform, boost.clickOnOkButton, false).gameObject;
        Kit.Btn("CloseButton", buy.transform, () => boost.clickOnCrossButtonOfDialogue(buy));
        boost.shopDialogue = shop;
    }

    // Pause and exit, the warning when the target is missed, rate, candies, and the level's end.
    void Dialogues()
    {
        GameObject pause = Kit.Img("PauseDialogue", popups, false).gameObject;
        ui.pauseDialogue = pause;
        Kit.Label("PauseText", pause.transform, "Paused");
        Kit.Btn("ContinueButton", pause.transform, () => ui.clickOnContinueButton(pause));
        Kit.Btn("ExitButton", pause.transform, ui.clickOnExitButton);

        GameObject exit = Kit.Img("ExitDialogue", popups, false).gameObject;
        // The exit dialogue is stored as ui.energyDialogue; its No button reuses
        // clickOnContinueButton with it.
        ui.energyDialogue = exit;
        Kit.Label("ExitText", exit.transform, "Leave the level? It costs one energy.");
        Kit.Btn("YesButton", exit.transform, ui.clickOnYesEnergyButton);
        Kit.Btn("NoButton", exit.transform, () => ui.clickOnContinueButton(exit));

        GameObject warning = Kit.Img("WarningDialogue", popups, false).gameObject;
        gm.warningDialogue = warning;
        gm.warningHeading = Kit.Label("WarningHeading", warning.transform);
        gm.warningDialogueText = Kit.Label("WarningText", warning.transform);
        gm.imageOfAlertDialogue = Kit.Img("AlertIcon", warning.transform);
        // Index 0 is out of time and index 1 is out of customers.
        gm.iconOfAlertDialogue = new[] { Kit.Art("OutOfTime"), Kit.Art("OutOfCustomers") };
        Button buy = Kit.Btn("BuyButton", warning.transform, gm.clickOnBuyButtonOfWarningDialogue);
        gm.priceOfWarningDialogue = Kit.Label("GemsPriceText", buy.transform);
        Kit.Btn("NoButton", warning.transform, gm.clickOnNoButtonOfWarningDialogue);

        GameObject rate = Kit.Img("RateDialogue", popups, false).gameObject;
        gm.rateDialogue = rate;
        Kit.Label("RateText", rate.transform, "Do you like cooking here?");
        Kit.Btn("LikeButton", rate.transform, gm.clickOnLikeButton);
        Kit.Btn("DontLikeButton", rate.transform, gm.clickOnDontLikeButton);
        Kit.Btn("NotNowButton", rate.transform, gm.clickOnNotNow);

        GameObject candies = Kit.Img("CandiesDialogue", popups, false).gameObject;
        gm.BuyDialogueCandies = candies;
        Kit.Label("CandiesText", candies.transform, "Out of candies! Watch a video for 2 candies.");
        Kit.Btn("WatchVideoButton", candies.transform, gm.WatchVideoAd);
        Kit.Btn("CloseButton", candies.transform, gm.CandiesDialogueClose);

        // LevelComplete must run before LevelFailed, which fills slot 1 of the levelText and
        // watchVideoText arrays LevelComplete creates; LevelOver is in BonusScene.cs.
        LevelComplete();
        LevelFailed();
        LevelOver();
    }

    // Gems, key, trophies and combo coins count in one after the other; then Next, Replay and Home appear.
    void LevelComplete()
    {
        Transform done = Kit.Img("LevelComplete", popups, false).transform;
        complete.levelCompleteDialogue = done.gameObject;
        complete.congradulationText = Kit.Img("Congratulations", done);
        complete.congradulationText.enabled = false;
        complete.congradulationText.gameObject.AddComponent<Animation>();
        // Slot 1 stays null until LevelFailed fills in its own level label.
        complete.levelText = new[] { Kit.Label("LevelText", done), null };
        // The indexes 0 to 4 match the labels below: 0 gets the total coins and 4 the combo.
        string[] rewards = { "CoinsReward", "GemsReward", "KeyReward", "TrophiesReward", "ComboReward" };
        complete.combinationOfReward = new GameObject[rewards.Length];
        for (int i = 0; i < rewards.Length; i++)
            complete.combinationOfReward[i] = Kit.Img(rewards[i], done).gameObject;
        complete.totalCoinsText = Kit.Label("TotalCoinsText", complete.combinationOfReward[0].transform);
        complete.gemsText = Kit.Label("GemsText", complete.combinationOfReward[1].transform);
        complete.keyText = Kit.Label("KeyText", complete.combinationOfReward[2].transform);
        complete.trophiesText = Kit.Label("TrophiesText", complete.combinationOfReward[3].transform);
        complete.comboText = Kit.Label("ComboText", complete.combinationOfReward[4].transform);
        // Three inactive star particle systems.
        complete.starsParticles = new ParticleSystem[3];
        for (int i = 0; i < complete.starsParticles.Length; i++)
            complete.starsParticles[i] = Kit.Add<ParticleSystem>("Stars" + (i + 1), done, false);
        Button watch = Kit.Btn("WatchVideoButton", done, complete.clickOnWatch);
        complete.watchVideoText = new[] { Kit.Label("WatchVideoText", watch.transform), null };
        // Next, Replay and Home all start inactive.
        complete.nextButtons = new[]
        {
            Kit.Btn("NextButton", done, complete.clickOnNext, false).gameObject,
            Kit.Btn("ReplayButton", done, complete.clickOnReplay, false).gameObject,
            Kit.Btn("HomeButton", done, complete.clickOnHome, false).gameObject,
        };
    }

    void LevelFailed()
    {
        Transform failed = Kit.Img("LevelFailed", popups, false).transform;
        complete.levelFailDialogue = failed.gameObject;
        // This fills the slot that LevelComplete left null.
        complete.levelText[1] = Kit.Label("LevelText", failed);
        complete.targetImageOnLevelFail = Kit.Img("TargetIcon", failed);
        complete.targetImageSprite = new[] { Kit.Art("CoinsTarget"), Kit.Art("DishesTarget"), Kit.Art("ThumbsUpTarget") };
        complete.targetTextForLevelFail = new[] { Kit.Label("TargetText", failed), Kit.Label("TargetTotalText", failed) };
        complete.sideTarget = Kit.Img("SideTarget", failed);
        complete.sideTarget.enabled = false;
        complete.sideTargetSprite = new[] { Kit.Art("NoSideTarget"), Kit.Art("NoBurn"), Kit.Art("NoDispose"), Kit.Art("NoAngryCustomer") };
        Button watch = Kit.Btn("WatchVideoButton", failed, complete.clickOnWatch);
        complete.watchVideoText[1] = Kit.Label("WatchVideoText", watch.transform);
        Kit.Btn("ReplayButton", failed, complete.clickOnReplay);
        Kit.Btn("HomeButton", failed, complete.clickOnHome);
    }

    // The gameplay shop: gem packs (the purchase SDK answers), and closing it brings the warning back.
    GameObject ShopDialogue()
    {
        // Built under popups, which must already exist; Serialized runs before gameManager is set.
        Shop s = Kit.Img("ShopDialogue", popups, false).gameObject.AddComponent<Shop>();
        Serialized(s);
        s.gameManager = gm;
        gm.shopDialogue = s.gameObject;
        s.loadingInappText = Kit.Label("LoadingText", s.transform);
        Kit.Btn("Gems100Button", s.transform, s.clickonBuySmallPackGemsButton);
        Kit.Btn("Gems500Button", s.transform, s.clickonBuyMediumPackGemsButton);
        Kit.Btn("Gems1000Button", s.transform, s.clickonBuyLargePackGemsButton);
        Kit.Btn("CloseButton", s.transform, gm.clickOnCrossButtonOfShop);
        return s.gameObject;
    }

    // A component as the Unity editor leaves it: arrays and lists empty (never null), sprites blank placeholders.
    static T Part<T>(string name, Transform parent, bool active = true) where T : Component
    {
        // Serialized runs before the caller assigns anything, so arrays the builder sets later,
        // such as gm.bg, replace the empty ones.
        return Serialized(Kit.Add<T>(name, parent, active));
    }

    // The same on an object that shows an image (tappable items, stations).
    static T ImgPart<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Serialized(Kit.Img(name, parent, active).gameObject.AddComponent<T>());
    }

    /// <summary>
    /// Only public fields and private fields marked SerializeField are touched, and only when null.
    /// A null array becomes a zero-length array of its element type, and a null List becomes an
    /// empty list; other null fields are left as they are. Fields already set keep their values,
    /// and private fields declared in base classes are not returned by GetFields, so they are not
    /// touched.
    /// </summary>
    static T Serialized<T>(T component) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(component) != null)
                continue;
            if (f.FieldType.IsArray)
                f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                f.SetValue(component, Activator.CreateInstance(f.FieldType));
        }
        // The remaining defaults come from Kit.Blank.
        return Kit.Blank(component);
    }
}
