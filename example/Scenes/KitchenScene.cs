// World 0's kitchen (burgers) of the "GamePlay" scene: patty and fish stoves, plates, add-ons, the cake maker and the juicer.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

partial class GamePlayScene
{
    StoveManager stoves;
    CookingItemManager cookingItems;
    PlateManager plates;
    VegitableManager vegetables;
    SauceManager sauces;
    GlassHolderManager glassHolders;
    DessertHolderManager desserts;

    // The first stove, plate, cake holder and glass of each kind are there from the start; the menu's upgrades
    // unlock the second and third (their unlock numbers 1 and 2 are the keys the upgrades set).
    void Kitchen0(Transform kitchen, Transform managers)
    {
        // This runs first, because Food, Stoves, Plates, Vegetable and SauceItem copy the manager
        // fields it sets into each item.
        KitchenManagers(managers);

        // Dish A: patty, stove, plate (with a bun), tomato salad and ketchup.
        Patty patty = Food<Patty>("Patty", kitchen, ProductsGame.STEAK);
        // Named PattyStove1 to PattyStove3.
        stoves.pattyStove = Stoves<PattyStove>("PattyStove", kitchen);
        plates.pattyPlates = Plates<PattyPlate>("BurgerPlate", kitchen, "BurgerPlate");
        PattyBun bun = ImgPart<PattyBun>("Bun", kitchen);
        bun.gameObject.AddComponent<Animation>();
        bun.bunManager = gm;
        bun.parent = kitchen.gameObject;
        bun.isClickable = true;
        bun.bunImages = Kit.Art("BunOnPlate");
        AdOn1 tomato = Vegetable<AdOn1>("Tomato", kitchen, ProductsGame.TOMATO_SALAD);
        AdOn3 ketchup = SauceItem<AdOn3>("Ketchup", kitchen, ProductsGame.KETCHUP);

        // Dish B: fish, stove, plate, lettuce salad and sauce.
        Fish fish = Food<Fish>("Fish", kitchen, ProductsGame.FISH);
        // Built one by one so that each stove gets its Pan, shown only on the open first stove.
        stoves.fishStove = new FishStove[3];
        for (int i = 0; i < 3; i++)
        {
            FishStove stove = Stove<FishStove>("FishStove" + (i + 1), kitchen, i);
            stove.byDefaultStove = Kit.Img("Pan", stove.transform, i == 0).gameObject;
            stoves.fishStove[i] = stove;
        }
        plates.fishPlates = new FishPlate[3];
        for (int i = 0; i < 3; i++)
        {
            // Plate appends index + 1, so this gives FishPlate1 in FishPlateSlot1 up to
            // FishPlate3.
            FishPlate plate = Plate<FishPlate>("FishPlate", i, kitchen, ProductsGame.FISH_PLATE);
            plate.defaultPlate = plate.GetComponent<Image>();
            plate.plateImage = Kit.Art("LongFishPlate");
            plates.fishPlates[i] = plate;
        }
        AdOn2 lettuce = Vegetable<AdOn2>("Lettuce", kitchen, ProductsGame.LETTUCE_SALAD);
        AdOn4 sauce = SauceItem<AdOn4>("Sauce", kitchen, ProductsGame.SAUCE);

        cookingItems.cookingItems = new CookingItem[] { patty, fish };
        vegetables.vegitables = new Vegitables[] { tomato, lettuce };
        sauces.sauces = new Sauce[] { ketchup, sauce };
        // The level table unlocks these by index: 0 tomato, 1 lettuce, 2 ketchup, 3 sauce.
        gm.unlockItemsbyLevel = new[] { tomato.gameObject, lettuce.gameObject, ketchup.gameObject, sauce.gameObject };

        // C: the cake maker cuts cakes onto its holders; D: the juicer's jug fills the glasses one after the other.
        CakeMaker cakeMaker = CakeStation(kitchen);
        Glass firstGlass = JuiceStation(kitchen);

        // What the tutorial points at, by the index Tutorial.sendIDForTutorial uses (12-23 and 25-41 are the other worlds').
        gm.objectsForTutorial = new GameObject[42];
        GameObject[] pointed = { patty.gameObject, stoves.pattyStove[0].gameObject, plates.pattyPlates[0].gameObject,
            fish.gameObject, stoves.fishStove[0].gameObject, plates.fishPlates[0].gameObject, cakeMaker.gameObject,
            firstGlass.gameObject, tomato.gameObject, lettuce.gameObject, ketchup.gameObject, sauce.gameObject };
        // The twelve entries land at 0-11 in the order listed.
        pointed.CopyTo(gm.objectsForTutorial, 0);
        gm.objectsForTutorial[24] = desserts.cakeHolders[0].gameObject;
    }

    // The managers every kitchen hands its items to.
    void KitchenManagers(Transform managers)
    {
        stoves = Part<StoveManager>("StoveManager", managers);
        cookingItems = Part<CookingItemManager>("CookingItemManager", managers);
        plates = Part<PlateManager>("PlateManager", managers);
        vegetables = Part<VegitableManager>("VegitableManager", managers);
        sauces = Part<SauceManager>("SauceManager", managers);
        glassHolders = Part<GlassHolderManager>("GlassHolderManager", managers);
        desserts = Part<DessertHolderManager>("DessertHolderManager", managers);
        gm.stoveManager = stoves;
        gm.cookingItemManager = cookingItems;
        gm.plateManager = plates;
        gm.vegitableManager = vegetables;
        gm.sauceManager = sauces;
        gm.glassHolderManager = glassHolders;
        gm.dessertHolderManager = desserts;
        stoves.gameManager = cookingItems.gameManager = plates.gameManager = vegetables.gameManager = gm;
        sauces.gameManager = glassHolders.gameManager = desserts.gameManager = gm;
    }

    // A tray of raw food: a tap sends a copy to a free stove; the copy's "Look" child shows it cooked, then burnt.
    T Food<T>(string name, Transform kitchen, string itemName) where T : CookingItem
    {
        T food = ImgPart<T>(name, kitchen);
        food.gameObject.AddComponent<Animation>();
        // The Look child starts fully transparent.
        Kit.Img("Look", food.transform).color = new Color(1f, 1f, 1f, 0f);
        food.cookingItemManager = cookingItems;
        food.trashObject = trash;
        food.nameOfItem = itemName;
        food.isClickable = true;
        food.byDefaultUnlock = true;
        // Looks builds a new array on each call, so imagesTransformation and Upgraded0Images hold
        // equal sprites but are separate arrays.
        food.imagesTransformation = Looks(name);
        food.Upgraded0Images = Looks(name);
        food.Upgraded1Images = Looks(name + "Upgrade1");
        food.upgraded2Images = Looks(name + "Upgrade2");
        food.cookingItemRawImages = new[] { Kit.Art(name), Kit.Art(name + "Upgrade1"), Kit.Art(name + "Upgrade2") };
        food.cookingItemPlate = new[] { Kit.Art(name + "OnPlate"), Kit.Art(name + "Upgrade1OnPlate"), Kit.Art(name + "Upgrade2OnPlate") };
        return food;
    }

    static Sprite[] Looks(string name)
    {
        // Index 0 is raw, 1 cooked and 2 burnt. For example, Looks("Patty") gives Patty,
        // PattyCooked and PattyBurnt.
        return new[] { Kit.Art(name), Kit.Art(name + "Cooked"), Kit.Art(name + "Burnt") };
    }

    // A stove: its timer (cooking, then burning) with the fill child, smoke, the place of the item and the lock.
    T Stove<T>(string name, Transform kitchen, int unlockedNumber) where T : Stove
    {
        T stove = ImgPart<T>(name, kitchen);
        stove.stoveManager = stoves;
        stove.unlockedNumber = unlockedNumber;
        // Only unlockedNumber 0 starts unlocked and free. Stoves 1 and 2 start locked and not
        // free, with their lock shown.
        stove.isLocked = unlockedNumber > 0;
        stove.isFree = unlockedNumber == 0;
        stove.scaleOfItem = 1f;
        stove.timer = Kit.Img("Timer", stove.transform, false).gameObject;
        Kit.Img("Fill", stove.timer.transform).fillAmount = 0f;
        // Index 0 is the cooking phase and 1 the burning phase, for both the timer and its fill.
        stove.counterImages = new[] { Kit.Art("CookingTimer"), Kit.Art("BurningTimer") };
        stove.counterChildImages = new[] { Kit.Art("CookingFill"), Kit.Art("BurningFill") };
        // smoke[0] is for cooking, smoke[1] for burning.
        stove.smoke = new[] { Kit.Obj("Smoke", stove.transform, false), Kit.Obj("BurntSmoke", stove.transform, false) };
        stove.positionOfItem = Kit.Obj("ItemPlace", stove.transform).transform;
        stove.lockOfStove = Kit.Img("Lock", stove.transform, unlockedNumber > 0).gameObject;
        return stove;
    }

    // The three stoves of a dish: the first open, the others unlocked by the menu's upgrades.
    T[] Stoves<T>(string name, Transform kitchen) where T : Stove
    {
        var row = new T[3];
        for (int i = 0; i < row.Length; i++)
            row[i] = Stove<T>(name + (i + 1), kitchen, i);
        return row;
    }

    // Its three plates, likewise.
    T[] Plates<T>(string name, Transform kitchen, string plateName) where T : Plate
    {
        var row = new T[3];
        for (int i = 0; i < row.Length; i++)
            row[i] = Plate<T>(name, i, kitchen, plateName);
        return row;
    }

    // The three holders a station hands what it makes to: the first free, the others unlocked by the menu's upgrades.
    // The holder classes have these fields by the same names but no base class, so they are set by name, as a prefab's are.
    T[] Holders<T>(string name, Transform kitchen, Component manager) where T : Component
    {
        var row = new T[3];
        for (int i = 0; i < row.Length; i++)
        {
            // Named from 1, e.g. CakeHolder1 to CakeHolder3. All are shown from the start, and
            // only isLocked and isFree differ.
            row[i] = ImgPart<T>(name + (i + 1), kitchen);
            // Keys must match field names exactly, and each value's type must fit its field or
            // SetValue throws. unlockedNumber needs an int field, while scaleOfItem and
            // timeToReach need float fields.
            var values = new Dictionary<string, object> { ["movePosition"] = Kit.Obj("Way", row[i].transform).transform,
                ["unlockedNumber"] = i, ["isLocked"] = i > 0, ["isFree"] = i == 0, ["scaleOfItem"] = 1f, ["timeToReach"] = 0.3f };
            // GetFields() without flags returns public fields only. Keys that T has no field for
            // are never set.
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                // A name match takes precedence. Otherwise, only a field whose type is exactly the
                // manager's runtime type gets the manager; a field typed as a base class does not.
                if (values.TryGetValue(f.Name, out object value)) f.SetValue(row[i], value);
                else if (f.FieldType == manager.GetType()) f.SetValue(row[i], manager);
            }
        }
        return row;
    }

    // A plate in its slot (the slot shows once the plate is unlocked, the lock beside it until then).
    T Plate<T>(string name, int index, Transform kitchen, string plateName) where T : Plate
    {
        // Only index 0 is unlocked. Its slot is shown and the others are hidden.
        bool locked = index > 0;
        // Names are 1-based: index 0 gives <name>Slot1 and <name>1.
        Transform slot = Kit.Obj(name + "Slot" + (index + 1), kitchen, !locked).transform;
        T plate = ImgPart<T>(name + (index + 1), slot);
        Kit.Img("Tray", plate.transform);
        plate.parentOfItems = Kit.Obj("Items", plate.transform).transform;
        plate.positionOfItems = Kit.Obj("ItemsPlace", plate.transform).transform;
        // The slot is the plate's home position.
        plate.originalPosition = slot;
        plate.trash = trash.transform;
        plate.plateManager = plates;
        plate.nameOfItem = plateName;
        plate.isClickable = true;
        plate.isLocked = locked;
        plate.unlockedNumber = index;
        // The lock sits under the kitchen, not the slot, so it stays visible while the locked slot
        // is hidden.
        plate.lockOfPlate = Kit.Img(name + "Lock" + (index + 1), kitchen, locked).gameObject;
        return plate;
    }

    // Tomato and lettuce salads: shown once the level table unlocks them (GameManager.unlockItemsbyLevel).
    T Vegetable<T>(string name, Transform kitchen, string itemName) where T : Vegitables
    {
        T item = ImgPart<T>(name, kitchen, false);
        item.vegitableManager = vegetables;
        item.nameOfItem = itemName;
        item.isClickable = true;
        item.unlockParticles = Kit.Obj("UnlockParticles", item.transform, false);
        item.vegiRawImage = new[] { Kit.Art(name), Kit.Art(name + "Upgrade1"), Kit.Art(name + "Upgrade2") };
        // Plate sprites use the item name with no "OnPlate" suffix, unlike the sauces.
        item.vegiUpgrade0PlateImage = new[] { Kit.Art(itemName), Kit.Art(itemName + "Upgrade1"), Kit.Art(itemName + "Upgrade2") };
        // All three fields share one array, so changing an element shows in all three.
        item.vegiUpgrade1PlateImage = item.vegiUpgrade0PlateImage;
        item.vegiUpgrade2PlateImage = item.vegiUpgrade0PlateImage;
        return item;
    }

    // Ketchup and the fish sauce, likewise.
    T SauceItem<T>(string name, Transform kitchen, string itemName) where T : Sauce
    {
        T item = ImgPart<T>(name, kitchen, false);
        item.sauceManager = sauces;
        item.nameOfItem = itemName;
        item.isClickable = true;
        item.unlockParticles = Kit.Obj("UnlockParticles", item.transform, false);
        item.sauceRawImage = new[] { Kit.Art(name), Kit.Art(name + "Upgrade1"), Kit.Art(name + "Upgrade2") };
        item.sauceUpgrade0PlateImage = new[] { Kit.Art(itemName + "OnPlate"), Kit.Art(itemName + "Upgrade1OnPlate"), Kit.Art(itemName + "Upgrade2OnPlate") };
        // One array again, shared by all three fields.
        item.sauceUpgrade1PlateImage = item.sauceUpgrade0PlateImage;
        item.sauceUpgrade2PlateImage = item.sauceUpgrade0PlateImage;
        return item;
    }

    CakeMaker CakeStation(Transform kitchen)
    {
        CakeMaker maker = ImgPart<CakeMaker>("CakeMaker", kitchen);
        maker.gameManager = gm;
        maker.isClickable = true;
        maker.timer = Kit.Img("Timer", maker.transform, false).gameObject;
        Kit.Img("Fill", maker.timer.transform).fillAmount = 0f;
        maker.upgradeImage = new[] { Kit.Art("CakeMaker"), Kit.Art("CakeMakerUpgrade1"), Kit.Art("CakeMakerUpgrade2") };
        maker.cake1CuttAnimation = Kit.Arts("CakeCutting", 3);
        maker.cake2CuttAnimation = Kit.Arts("CakeCuttingUpgrade1_", 3);
        maker.cake3CuttAnimation = Kit.Arts("CakeCuttingUpgrade2_", 3);

        // The cake the maker copies: it flies to a holder and can be tapped once there.
        Cake cake = ImgPart<Cake>("Cake", maker.transform, false);
        cake.GetComponent<Image>().raycastTarget = false;
        cake.gameManager = gm;
        cake.cakeMaker = maker;
        cake.isClickable = true;
        cake.upgradedImage = new[] { Kit.Art("Cake"), Kit.Art("CakeUpgrade1"), Kit.Art("CakeUpgrade2") };
        maker.cakes = cake.gameObject;

        desserts.cake = cake;
        desserts.trash = trash.transform;
        // Holders hands desserts to any public CakeHolder field typed DessertHolderManager.
        desserts.cakeHolders = Holders<CakeHolder>("CakeHolder", kitchen, desserts);
        gm.cakeMaker = maker;
        return maker;
    }

    Glass JuiceStation(Transform kitchen)
    {
        Juicer juicer = Part<Juicer>("Juicer", kitchen);
        juicer.gameManager = gm;
        juicer.originalJuicer = Kit.Img("Jug", juicer.transform).gameObject;
        juicer.pouringImages = Kit.Img("Pouring", juicer.transform, false);
        juicer.timer = Kit.Img("Timer", juicer.transform, false).gameObject;
        Kit.Img("Fill", juicer.timer.transform).fillAmount = 0f;
        // Order matters here: positions[0] is the away spot and positions[1] is home.
        juicer.positions = new[] { Kit.Obj("JugAway", juicer.transform).transform, Kit.Obj("JugHome", juicer.transform).transform };
        juicer.upgradeImage = new[] { Kit.Art("Jug"), Kit.Art("JugUpgrade1"), Kit.Art("JugUpgrade2") };
        juicer.spriteOfPouring = new[] { Kit.Art("Pouring"), Kit.Art("PouringUpgrade1"), Kit.Art("PouringUpgrade2") };

        glassHolders.glasses = new Glass[3];
        for (int i = 0; i < 3; i++)
        {
            Transform slot = Kit.Obj("JuiceGlassSlot" + (i + 1), kitchen).transform;
            // Only the first glass is visible. The others start hidden and locked.
            Glass glass = ImgPart<Glass>("JuiceGlass" + (i + 1), slot, i == 0);
            // The juice fill starts empty.
            Kit.Img("Juice", glass.transform).fillAmount = 0f;
            glass.positionOfJug = Kit.Obj("JugPlace", glass.transform).transform;
            glass.glassPosition = slot;
            glass.glassHolderManager = glassHolders;
            glass.juicer = juicer;
            glass.unlockedNumber = i;
            glass.isLocked = i > 0;
            glass.isClickable = true;
            glass.isDrink = true;
            glass.upgradeImage = new[] { Kit.Art("JuiceGlass"), Kit.Art("JuiceGlassUpgrade1"), Kit.Art("JuiceGlassUpgrade2") };
            glass.fillImages = new[] { Kit.Art("Juice"), Kit.Art("JuiceUpgrade1"), Kit.Art("JuiceUpgrade2") };
            glassHolders.glasses[i] = glass;
        }
        // juicer.glass is the first glass, the only one open at the start.
        juicer.glass = glassHolders.glasses[0].gameObject;
        gm.juicer = juicer;
        return glassHolders.glasses[0];
    }
}
