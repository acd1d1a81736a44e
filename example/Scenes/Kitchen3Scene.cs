// World 3's kitchen, the "GamePlay Little Inida" scene (levels 41-80): the "GamePlay" shell around jalebi soaked in
// syrup with kheer and gulab jaman, paratha with kabab, raita and salad, the sugar cane machine and the tandoor.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void GamePlayLittleIndia()
    {
        // Kitchen3 builds this kitchen's items.
        new GamePlayScene().Build(littleIndia: true);
    }
}

partial class GamePlayScene
{
    SweetManager sweets;
    IndianDishesHolderManager indianDishes;

    // gplays[3] is this kitchen (GameManager shows gplays[gpNumber]); the first stove, plate and holder of each kind
    // are there from the start, the menu's upgrades unlock the second and third.
    void Kitchen3(Transform managers)
    {
        Transform kitchens = Kit.Obj("Kitchens").transform;
        // Four slots so that gplays[3] exists. Slots 0-2 get inactive objects, so every world
        // index GameManager might show holds an object.
        gm.gplays = new GameObject[4];
        for (int i = 0; i < 3; i++)
            gm.gplays[i] = Kit.Obj("Kitchen" + i, kitchens, false);   // the other worlds' kitchens are in "GamePlay"
        Transform kitchen = Kit.Obj("Kitchen3", kitchens).transform;
        gm.gplays[3] = kitchen.gameObject;
        // The trash must exist before Food and Plate run, because each one copies it into the item
        // it builds.
        trash = Kit.Img("Trash", kitchen).gameObject;
        // This must come before every Food, Stove, Plate and SauceItem call below, because they
        // read the manager fields it sets.
        KitchenManagers(managers);
        sweets = Part<SweetManager>("SweetManager", managers);
        // sweets and indianDishes are set here, before Sweet, SugerCaneStation and TandoorStation
        // hand them to their items.
        indianDishes = Part<IndianDishesHolderManager>("IndianDishesHolderManager", managers);
        sweets.gameManager = indianDishes.gameManager = gm;
        gm.sweetManager = sweets;
        gm.indianDishesHolderManager = indianDishes;

        // Dish A: the jalebi cooks on its stove, soaks in syrup on the sheera plate (tappable once soaked), then goes
        // to a jalebi plate; kheer and gulab jaman go with it.
        Jalaibi jalebi = Food<Jalaibi>("Jalaibi", kitchen, ProductsGame.JALAIBI);
        jalebi.sheeraBowl = Kit.Art("JalaibiInSheera");
        stoves.jalaibiStoves = new JalaibiStove[3];
        for (int i = 0; i < 3; i++)
        {
            // Index 0 is the open stove. Stoves 1 and 2 start locked and keep those numbers as
            // their unlock keys.
            JalaibiStove stove = Stove<JalaibiStove>("JalaibiStove" + (i + 1), kitchen, i);
            // The oil shows only on the open first stove.
            stove.byDefaultSmoke = Kit.Obj("Oil", stove.transform, i == 0);
            stoves.jalaibiStoves[i] = stove;
        }
        SheeraPlate sheera = Plate<SheeraPlate>("SheeraPlate", 0, kitchen, "Sheera");
        sheera.isClickable = false;
        sheera.timer = Timer(sheera.transform);
        // There is a single sheera plate, with no locked second or third.
        plates.sheeraPlates = new[] { sheera };
        plates.jalaibiPlates = Plates<JalaibiPlate>("JalaibiPlate", kitchen, "JalaibiPlate");
        AdOn1_3 kheer = Sweet<AdOn1_3>("Kheer", kitchen, ProductsGame.KHEER);
        AdOn3_3 gulabJaman = Sweet<AdOn3_3>("GulabJaman", kitchen, ProductsGame.GULAB_JAMAN);

        // Dish B: paratha and kabab, each on its stove, both on a paratha plate; raita (with its mixer) and salad.
        Pratha pratha = Food<Pratha>("Pratha", kitchen, ProductsGame.PRATHA);
        stoves.prathaStoves = new PrathaStove[3];
        for (int i = 0; i < 3; i++)
        {
            PrathaStove stove = Stove<PrathaStove>("PrathaStove" + (i + 1), kitchen, i);
            stove.cover = Kit.Img("Cover", stove.transform).gameObject;
            stoves.prathaStoves[i] = stove;
        }
        Kabab kabab = Food<Kabab>("Kabab", kitchen, ProductsGame.KABAB);
        stoves.kababStoves = new KababStove[3];
        for (int i = 0; i < 3; i++)
        {
            KababStove stove = Stove<KababStove>("KababStove" + (i + 1), kitchen, i);
            stove.byDefaultSmoke = Kit.Obj("Coals", stove.transform, i == 0);
            stoves.kababStoves[i] = stove;
        }
        plates.prathaPlates = Plates<PrathaPlate>("PrathaPlate", kitchen, "PrathaPlate");
        // Raita's plate sprites come from PRATHA_SAUCE, not from "Raita". SauceItem names them
        // after the item name plus "OnPlate".
        AdOn4_3 raita = SauceItem<AdOn4_3>("Raita", kitchen, ProductsGame.PRATHA_SAUCE);
        raita.mixer = Kit.Img("Mixer", raita.transform, false).gameObject;
        raita.mixer.AddComponent<Animation>();
        raita.mixSauce = Kit.Img("MixSauce", raita.transform);
        raita.mixSauce.color = new Color(1f, 1f, 1f, 0f);   // fades in while mixing
        AdOn2_3 salad = Vegetable<AdOn2_3>("PrathaSalad", kitchen, ProductsGame.PRATHA_SALAD);

        cookingItems.cookingItems = new CookingItem[] { jalebi, pratha, kabab };
        sweets.sweets = new Sweets[] { kheer, gulabJaman };
        sauces.sauces = new Sauce[] { raita };
        vegetables.vegitables = new Vegitables[] { salad };

        // C and D: the sugar cane machine pours a glass on its own; a tap on the tandoor bakes naan.
        GlassHolder_SugerCane firstGlassHolder = SugerCaneStation(kitchen);
        // Both stations must be built before objectsForTutorial below, because it reads
        // indianDishes.nanHolder[0].
        FruitSaladMaker tandoor = TandoorStation(kitchen);

        // LevelsData's indexes, and what Tutorial.sendIDForTutorial points at with bg n: objectsForTutorial[n].
        gm.unlockItemsbyLevel = new[] { kheer.gameObject, raita.gameObject, gulabJaman.gameObject, salad.gameObject, tandoor.gameObject };
        // There are sixteen entries, 0-15. The order is the tutorial's numbering, so inserting an
        // entry shifts every later index.
        gm.objectsForTutorial = new[] { jalebi.gameObject, stoves.jalaibiStoves[0].gameObject, sheera.gameObject,
            plates.jalaibiPlates[0].gameObject, pratha.gameObject, stoves.prathaStoves[0].gameObject, kabab.gameObject,
            stoves.kababStoves[0].gameObject, plates.prathaPlates[0].gameObject, firstGlassHolder.gameObject, tandoor.gameObject,
            indianDishes.nanHolder[0].gameObject, kheer.gameObject, raita.gameObject, gulabJaman.gameObject, salad.gameObject };
        // There is one row per tutorial object, with both columns set to its own index. For
        // example, row 9 (the first sugar cane holder) is {9, 9}.
        int[,] spotlights = new int[gm.objectsForTutorial.Length, 2];
        for (int i = 0; i < gm.objectsForTutorial.Length; i++)
            spotlights[i, 0] = spotlights[i, 1] = i;
        // This kitchen supplies a single spotlight table.
        spotlightsOfKitchens = new[] { spotlights };
    }

    // Kheer and gulab jaman: shown once the level table unlocks them; a tap puts a bowl on a jalebi plate.
    T Sweet<T>(string name, Transform kitchen, string itemName) where T : Sweets
    {
        // Hidden until the level table unlocks it.
        T item = ImgPart<T>(name, kitchen, false);
        item.sweetManager = sweets;
        item.nameOfItem = itemName;
        item.isClickable = true;
        item.unlockParticles = Kit.Obj("UnlockParticles", item.transform, false);
        // Both arrays are indexed by upgrade level. Upgraded("Kheer", "") gives Kheer,
        // KheerUpgrade1 and KheerUpgrade2. The plate set puts "OnPlate" after the upgrade tag, as
        // in <itemName>Upgrade1OnPlate.
        item.sweetRawImage = Upgraded(name, "");
        item.sweetUpgrade2PlateImage = Upgraded(itemName, "OnPlate");
        return item;
    }

    /// <summary>
    /// Returns three sprites for upgrade levels 0-2, with the suffix placed after the upgrade tag.
    /// </summary>
    static Sprite[] Upgraded(string name, string suffix)
    {
        return new[] { Kit.Art(name + suffix), Kit.Art(name + "Upgrade1" + suffix), Kit.Art(name + "Upgrade2" + suffix) };
    }

    // A station's round timer and its fill.
    static GameObject Timer(Transform station)
    {
        // Hidden, with an empty fill, until the station starts a round.
        GameObject timer = Kit.Img("Timer", station, false).gameObject;
        Kit.Img("Fill", timer.transform).fillAmount = 0f;
        return timer;
    }

    GlassHolder_SugerCane SugerCaneStation(Transform kitchen)
    {
        // Unlike the tandoor, the machine is visible from the start.
        SugerCaneMachine machine = ImgPart<SugerCaneMachine>("SugerCaneMachine", kitchen);
        machine.indianDishesHolderManager = indianDishes;
        machine.timer = Timer(machine.transform);
        machine.upgradeImage = Upgraded("SugerCaneMachine", "");
        machine.update1 = Kit.Arts("Crushing", 3);
        machine.update2 = Kit.Arts("CrushingUpgrade1_", 3);
        machine.update3 = Kit.Arts("CrushingUpgrade2_", 3);

        // The glass the machine copies: it goes to a free holder and can be tapped there.
        SugerCan_JuiceGlass glass = ImgPart<SugerCan_JuiceGlass>("SugerCaneGlass", machine.transform, false);
        glass.indianDishesHolderManager = indianDishes;
        glass.sugerCaneMachine = machine;
        glass.isClickable = true;
        glass.isDrink = true;
        glass.upgradeImage = Upgraded("SugerCaneGlass", "");
        machine.glass = glass.gameObject;
        indianDishes.sugerCaneMachine = machine;
        indianDishes.sugerCan_JuiceGlass = glass;

        // Holders gives each holder indianDishes through any public field typed
        // IndianDishesHolderManager.
        indianDishes.holder_SugerCanes = Holders<GlassHolder_SugerCane>("SugerCaneGlassHolder", kitchen, indianDishes);
        return indianDishes.holder_SugerCanes[0];
    }

    FruitSaladMaker TandoorStation(Transform kitchen)
    {
        // Starts hidden. It is listed in unlockItemsbyLevel, so the level table reveals it.
        FruitSaladMaker tandoor = ImgPart<FruitSaladMaker>("Tandoor", kitchen, false);
        tandoor.indianDishesHolderManager = indianDishes;
        tandoor.isClickable = true;
        tandoor.unlockParticles = Kit.Obj("UnlockParticles", tandoor.transform, false);
        tandoor.timer = Timer(tandoor.transform);
        tandoor.fruitMaking = Kit.Img("Baking", tandoor.transform, false).gameObject;
        tandoor.upgradeImage = Upgraded("Tandoor", "");

        // The naan the tandoor copies: tappable once on its holder.
        FruitSalad nan = ImgPart<FruitSalad>("Nan", tandoor.transform, false);
        nan.GetComponent<Image>().raycastTarget = false;
        nan.gameManager = gm;
        nan.fruitCutter = tandoor;
        nan.isClickable = true;
        nan.upgradedImage = Upgraded("Nan", "");
        tandoor.fruit = nan.gameObject;
        indianDishes.tandoor = tandoor;
        indianDishes.nan = nan;

        // Must be assigned before Kitchen3 builds objectsForTutorial, which takes nanHolder[0].
        indianDishes.nanHolder = Holders<FruitHolder>("NanHolder", kitchen, indianDishes);
        return tandoor;
    }
}
