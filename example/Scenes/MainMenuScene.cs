// The "Main Menu" scene: the main screen, its wallet bar, the settings fan, the dialogues and the offer packs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainMenu()
    {
        Transform canvas = Kit.Obj("Canvas").transform;

        // MainMenu is made before MainMenuUI: its Start puts the first-launch coins in the wallet before the bar shows them.
        MainMenu mainMenu = Kit.Add<MainMenu>("MainScreen", canvas);
        MainMenuUI ui = Kit.Add<MainMenuUI>("MainMenuUI", canvas);
        // The three handlers share the MainMenuUI object and are linked both ways below.
        EnergyHandler energy = ui.gameObject.AddComponent<EnergyHandler>();
        CandiesHandler candies = ui.gameObject.AddComponent<CandiesHandler>();
        OfferPackManager offers = ui.gameObject.AddComponent<OfferPackManager>();
        mainMenu.mainMenuUI = ui;
        ui.mainMenu = mainMenu;
        ui.mainMenuScreen = mainMenu.gameObject;
        ui.energyHandler = energy;
        ui.candiesHandler = candies;
        ui.offerPackManager = offers;
        energy.mainMenuUI = ui;
        candies.mainMenuUI = ui;
        offers.mainMenuUI = ui;

        // Built before the shop, upgrade and boost screens, which read its LevelManager.
        GameObject levelSelection = LevelMap(canvas, ui, mainMenu);
        mainMenu.levelSelection = levelSelection;
        ui.levelSelectionScreen = levelSelection;

        WalletBar(canvas, ui, energy, candies);
        // The about dialogue's parent is the pop-up backdrop, so the shop is put under that
        // backdrop too.
        GameObject about = Dialogues(canvas, ui, energy, candies);
        // The shop is made before UpgradeScreen and OfferPacks, which both take it.
        Shop shop = MenuShop(about.transform.parent, ui, levelSelection.GetComponent<LevelManager>(), energy, candies);
        UpgradeScreen(levelSelection.GetComponent<LevelManager>(), ui, shop.gameObject);
        TargetScreenBoosts(levelSelection.GetComponent<LevelManager>(), shop.gameObject);
        // Needs the about dialogue that Dialogues returns.
        MainScreen(mainMenu.transform, mainMenu, ui, about);
        // offerButton must be set before OfferPacks, which adds a listener to it.
        offers.offerButton = Kit.Img("OfferButton", mainMenu.transform).gameObject.AddComponent<Button>();
        OfferPacks(canvas, offers, shop);
        ComingUpPages(canvas, mainMenu.transform);
        SpinWheel(canvas, ui, mainMenu.transform);
        GameCenter(canvas, ui);
        MenuTutorial(canvas);
    }

    static void MainScreen(Transform screen, MainMenu mainMenu, MainMenuUI ui, GameObject about)
    {
        Kit.Btn("PlayButton", screen, mainMenu.clickOnPlayButton);
        Kit.Btn("SettingsButton", screen, ui.clickOnSettingsButton);

        // The settings fan: its buttons wait folded and fly out to the positions below.
        Transform fan = Kit.Obj("SettingsFan", screen).transform;
        ui.settingsButtons = fan.gameObject;
        ui.sound = Kit.Btn("SoundToggle", fan, ui.clickOnToggleSound, false).GetComponent<Image>();
        ui.music = Kit.Btn("MusicToggle", fan, ui.clickOnToggleMusic, false).GetComponent<Image>();
        ui.soundImages = new[] { Kit.Art("SoundOn"), Kit.Art("SoundOff") };
        ui.musicImages = new[] { Kit.Art("MusicOn"), Kit.Art("MusicOff") };
        Kit.Btn("PrivacyButton", fan, ui.clickOnPrivacyButton, false);
        Kit.Btn("AboutButton", fan, () => ui.clickOnAboutUsOrShop(about), false);
        Kit.Btn("FacebookButton", fan, () => ui.clickOnLinkButtons("https://www.example.com/kitchengame/facebook"), false);
        Kit.Btn("MoreAppsButton", fan, ui.clickOnMoreApp, false);
        Kit.Btn("GameCenterButton", fan, ui.clickOnGameCenter, false);

        Transform places = Kit.Obj("SettingsFanPlaces", screen).transform;
        // Sized by the fan's child count, so every fan button must be made above. A button added
        // later gets no place.
        ui.buttonsPosition = new GameObject[fan.childCount];
        for (int i = 0; i < fan.childCount; i++)
        {
            ui.buttonsPosition[i] = Kit.Obj("Place" + i, places, false);   // only their positions are read
            // These are world positions, 120 units apart going down. Place0 sits at y -120 and
            // Place6 (the seventh button) at -840.
            ui.buttonsPosition[i].transform.position = new Vector3(0f, -120f * (i + 1), 0f);
        }
    }

    static void WalletBar(Transform canvas, MainMenuUI ui, EnergyHandler energy, CandiesHandler candies)
    {
        Transform bar = Kit.Obj("WalletBar", canvas).transform;
        // Each icon gets its own text through the out parameter.
        ui.coinsForShowOnBar = Counter("Coins", bar, out ui.textForCoins);
        ui.gemsForShowOnBar = Counter("Gems", bar, out ui.textForGems);
        ui.trophiesForShowOnBar = Counter("Trophies", bar, out ui.textForTrophies);

        // Energy: the count, or the refill timer when it is empty; a tap opens the energy dialogue.
        energy.energyForShowOnBar = Kit.Btn("Energy", bar, ui.clickOnBuyEnergyDialogue).GetComponent<Image>();
        energy.energyForShowOnBar.gameObject.AddComponent<Animation>();
        energy.textForEnergy = Kit.Label("EnergyText", Kit.Obj("EnergyCount", energy.energyForShowOnBar.transform).transform);
        energy.textForEnergyTimer = Kit.Label("EnergyTimerText", Kit.Obj("EnergyTimer", energy.energyForShowOnBar.transform, false).transform);
        energy.energyBuyAndAdd = 5;      // full energy
        energy.energyRefillTimer = 12;   // minutes a unit: empty to full in the hour Level.cs's notification promises
        energy.gemsPerEnergy = 5;

        candies.candiesForShowOnBar = Kit.Btn("Candies", bar, ui.clickOnBuyCandiesDialogue).GetComponent<Image>();
        candies.candiesForShowOnBar.gameObject.AddComponent<Animation>();
        candies.textForcandies = Kit.Label("CandiesText", Kit.Obj("CandiesCount", candies.candiesForShowOnBar.transform).transform);
        candies.candiesBuyAndAdd = 5;    // full candies
        candies.gemsPercandies = 5;
    }

    // An icon with its Animation (played when the number changes) and the number beside it.
    static Image Counter(string name, Transform bar, out Text text)
    {
        Image icon = Kit.Img(name, bar);
        icon.gameObject.AddComponent<Animation>();
        text = Kit.Label(name + "Text", icon.transform);
        return icon;
    }

    static GameObject Dialogues(Transform canvas, MainMenuUI ui, EnergyHandler energy, CandiesHandler candies)
    {
        // The first-launch gift and the consent page open on their own; a tap closes them.
        GameObject gift = Kit.Img("FirstTimeReward", canvas, false).gameObject;
        ui.firstTimeReward = gift;
        Kit.Label("GiftText", gift.transform, "Welcome gift: 5000 coins, full energy and candies");
        Kit.Btn("CollectButton", gift.transform, () => gift.SetActive(false));

        GameObject consent = Kit.Img("ConsentDialogue", canvas, false).gameObject;
        ui.consentDialogue = consent;
        Kit.Label("ConsentText", consent.transform, "We use your data to show you ads. Read our privacy policy.");
        Kit.Btn("PrivacyPolicyButton", consent.transform, () => ui.clickOnLinkButtons("https://www.example.com/kitchengame/privacy"));
        Kit.Btn("OkButton", consent.transform, () => consent.SetActive(false));

        // Pop-ups open with their backdrop (the parent) and close it with them.
        Transform popups = Kit.Img("Popups", canvas, false).transform;
        GameObject about = Kit.Img("AboutDialogue", popups, false).gameObject;
        ui.gameVersion = Kit.Label("VersionText", about.transform);
        Kit.Btn("CloseButton", about.transform, () => ui.clickOnCrossOfDialogues(about));

        GameObject exit = Kit.Img("ExitDialogue", popups, false).gameObject;
        ui.exitDialogue = exit;
        Kit.Label("ExitText", exit.transform, "Do you really want to leave the kitchen?");
        Kit.Btn("PlayOnButton", exit.transform, ui.clickOnPlayOn);
        Kit.Btn("QuitButton", exit.transform, ui.clickOnQuitButton);

        // Energy and candies: the refill timer, "full", and the gems a refill costs (Buy: the gems, or the shop when they are short).
        Transform energyDialogue = Kit.Img("EnergyDialogue", popups, false).transform;
        energy.energyBuyDialogue = energyDialogue.gameObject;
        energy.textForEnergyRefillTimer = Kit.Label("RefillTimerText", energyDialogue);
        energy.fullEnergyText = Kit.Label("FullText", energyDialogue, "Your energy is full");
        energy.buyButtonOfBuyEnergy = Kit.Btn("BuyButton", energyDialogue, ui.clickOnBuyEnergyButton).gameObject;
        energy.buyButtonOfBuyEnergy.GetComponent<Button>().onClick.AddListener(ui.showGems);   // EnergyHandler leaves the bar's gems to the scene
        energy.energyBuyInfo = Kit.Label("PriceText", energy.buyButtonOfBuyEnergy.transform);
        Kit.Btn("CloseButton", energyDialogue, () => ui.closeEnergyDialogue(0));

        Transform candiesDialogue = Kit.Img("CandiesDialogue", popups, false).transform;
        candies.candiesBuyDialogue = candiesDialogue.gameObject;
        candies.textForcandiesRefillTimer = Kit.Label("RefillTimerText", candiesDialogue);
        candies.fullcandiesText = Kit.Label("FullText", candiesDialogue, "Your candies storage is full.");
        candies.buyButtonOfBuycandies = Kit.Btn("BuyButton", candiesDialogue, ui.clickOnBuyCandiesButton).gameObject;
        candies.candiesBuyInfo = Kit.Label("PriceText", candies.buyButtonOfBuycandies.transform);
        Kit.Btn("CloseButton", candiesDialogue, () => ui.closeCandiesDialogue(0));
        return about;
    }

    // The five offer packs (on the main menu and at a level's end), on offer from level 1 until sold: what each holds
    // (what Shop.PurchaseSuccessful gives), its price, and Buy through the shop. The offer button opens one the manager picks.
    internal static void OfferPacks(Transform canvas, OfferPackManager offers, Shop shop)
    {
        Transform packs = Kit.Img("OfferPacks", canvas, false).transform;
        // ids, contents and prices are matched by index and must have the same length, because the
        // loop follows ids.Length.
        string[] ids = { GameConstants.gameAnalyticsIdofferPack1, GameConstants.gameAnalyticsIdofferPack2,
            GameConstants.gameAnalyticsIdofferPack3, GameConstants.gameAnalyticsIdofferPack4, GameConstants.gameAnalyticsIdofferPack5 };
        string[] contents = { "100 gems and 500 coins", "500 gems and 1500 coins", "4 of each boost: no burn, happy customers, double coins, instant cook",
            "6 of each boost: no burn, happy customers, double coins, instant cook", "8 of each boost: no burn, happy customers, double coins, instant cook" };
        string[] prices = { "$0.99", "$2.99", "$1.99", "$2.99", "$3.99" };
        offers.offerPacks = new OfferPack[ids.Length];
        offers.availableOfferPacks = new List<int>();
        for (int i = 0; i < ids.Length; i++)
        {
            OfferPack pack = Kit.Img("OfferPack" + (i + 1), packs, false).gameObject.AddComponent<OfferPack>();
            pack.offerPackManager = offers;
            pack.offerId = ids[i];
            // Pack numbers are 1-based, while availableOfferPacks holds 0-based indexes. For
            // example, the third pack has number 3, calls clickOnPacks(3) and is entry 2.
            pack.offerPackNumber = i + 1;
            pack.availabeOnLevel = 1;
            Kit.Label("OfferText", pack.transform, contents[i]);
            // This is a per-iteration copy. A lambda capturing i itself would see the loop's final
            // value, 5, for every pack.
            int number = i + 1;
            Kit.Label("PriceText", Kit.Btn("BuyButton", pack.transform, () => shop.clickOnPacks(number)).transform, prices[i]);
            Kit.Btn("CloseButton", pack.transform, pack.clickOnCrossButton);
            offers.offerPacks[i] = pack;
            offers.availableOfferPacks.Add(i);
        }
        // Before the manager has picked (during a level), the button asks it for one.
        offers.offerButton.onClick.AddListener(() => offers.showAvailabeOfferPack(true));
    }

    // What comes next in the game: a button on the main screen opens its page.
    static void ComingUpPages(Transform canvas, Transform screen)
    {
        Transform pages = Kit.Img("ComingUpPages", canvas, false).transform;
        // Two buttons and two pages, numbered 1 and 2.
        for (int i = 1; i <= 2; i++)
        {
            Button button = Kit.Img("ComingUpButton" + i, screen).gameObject.AddComponent<Button>();
            ComingUpThings thing = button.gameObject.AddComponent<ComingUpThings>();
            thing.animatorToOFF = button.gameObject.AddComponent<Animator>();
            thing.pageToOpen = Kit.Img("ComingUpPage" + i, pages, false).gameObject;
            Kit.Label("PageText", thing.pageToOpen.transform, "Coming up soon: new dishes and new places to cook");
            Kit.Btn("CloseButton", thing.pageToOpen.transform, thing.clickOnCrossButtonOfPage);
            button.onClick.AddListener(thing.tapOnOpenPage);
        }
    }
}
