// The upgrade screen of the "Main Menu" scene: one window of racks a world (UpgradeItemsManager.upgradeWindows, by gpNumber),
// the upgrade items of that world's kitchen, the upgrade and "unlock after" dialogues, and the target screen's upgrade button.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void UpgradeScreen(LevelManager levels, MainMenuUI ui, GameObject shop)
    {
        UpgradeItemsManager upgrades = Kit.Img("UpgradeScreen", levels.transform, false).gameObject.AddComponent<UpgradeItemsManager>();
        levels.upgradeItemManager = upgrades;
        upgrades.levelManager = levels;
        upgrades.shop = shop;

        // The upgrade button (its exclamation mark says an upgrade is affordable) takes the play button's place, which moves aside.
        levels.upgradeButton.transform.position = new Vector3(-150f, -600f, 0f);
        levels.placeOfPlayButton.transform.position = new Vector3(150f, -600f, 0f);
        ExclaimationAnimationHandler exclamation = Kit.Img("Exclamation", levels.upgradeButton.transform, false).gameObject.AddComponent<ExclaimationAnimationHandler>();
        exclamation.upgradeItemManager = upgrades;
        exclamation.animationOfUpgradeButton = exclamation.gameObject.AddComponent<Animation>();

        // Each world's window: its first rack holds the dishes with their stoves, plates and add-ons, the second its
        // other counters; an arrow goes from one rack to the other.
        upgrades.upgradeWindows = new GameObject[4];
        // Window w puts its dishes rack at index 2w and its counters rack at 2w + 1, so world 3
        // uses racks 6 and 7.
        var racks = new List<GameObject>();
        var arrows = new List<GameObject>();
        for (int w = 0; w < upgrades.upgradeWindows.Length; w++)
        {
            upgrades.upgradeWindows[w] = Kit.Obj("UpgradeWindow" + w, upgrades.transform, false);
            Transform dishes = Kit.Img("Rack1", upgrades.upgradeWindows[w].transform, false).transform;
            Transform counters = Kit.Img("Rack2", upgrades.upgradeWindows[w].transform, false).transform;
            racks.Add(dishes.gameObject);
            racks.Add(counters.gameObject);
            // dishes and counters are new for each pass of the loop, so each window's arrows
            // switch between that window's own racks.
            arrows.Add(Kit.Btn("NextRackArrow", dishes, () => upgrades.clickOnChangeRack(counters.gameObject)).gameObject);
            arrows.Add(Kit.Btn("PreviousRackArrow", counters, () => upgrades.clickOnChangeRack(dishes.gameObject)).gameObject);
        }
        upgrades.allRackWindows = racks.ToArray();
        upgrades.arrows = arrows.ToArray();
        foreach (GameObject arrow in upgrades.arrows)
            arrow.AddComponent<Animator>().enabled = false;
        Racks0(racks[0].transform, racks[1].transform);
        Racks1(racks[2].transform, racks[3].transform);
        Racks2(racks[4].transform, racks[5].transform);
        Racks3(racks[6].transform, racks[7].transform);

        // Every item sells through the manager, on the table (world) of its window.
        var items = new List<UpgradeItems>();
        for (int r = 0; r < racks.Count; r++)
            for (int i = 0; i < racks[r].transform.childCount; i++)
            {
                UpgradeItems item = racks[r].transform.GetChild(i).GetComponent<UpgradeItems>();
                if (item == null) continue;
                item.upgradeItemsManager = upgrades;
                // Two racks make one world: racks 4 and 5 give table 2.
                item.tableNumber = r / 2;
                // item is declared inside the loop, so each listener opens its own item.
                item.GetComponent<Button>().onClick.AddListener(() => upgrades.clickOnItemForUpgrade(item.gameObject));
                items.Add(item);
            }
        // Items are ordered by world, then dishes rack before counters rack, then in build order.
        upgrades.upgradeItems = items.ToArray();

        // What the chosen upgrade gives (quantity, advantage: from -> to), or the coins still needed; OK buys or opens the shop.
        Transform popup = Kit.Img("UpgradePopup", upgrades.transform, false).transform;
        upgrades.unlockItemDialogue = Kit.Img("UpgradeItemDialogue", popup, false).gameObject;
        Transform dialogue = upgrades.unlockItemDialogue.transform;
        // Index 0 is the "from" image and text, index 1 the "to".
        upgrades.quantityInformationPart = FromTo("Quantity", dialogue, out upgrades.quantityImageOfDialogue, out upgrades.textQuantityOfDialogue);
        upgrades.advantageInformationPart = FromTo("Advantage", dialogue, out upgrades.advantageImageOfDialogue, out upgrades.textAdvantageOfDialogue);
        upgrades.dialogueInformationPart = Kit.Obj("NeedCoins", dialogue, false);
        upgrades.textOfInformation = Kit.Label("NeedText", upgrades.dialogueInformationPart.transform);
        upgrades.coinImageForShop = Kit.Img("ShopCoins", dialogue, false);
        Kit.Btn("OkButton", dialogue, upgrades.clickOnOkButton);
        Kit.Btn("CloseButton", dialogue, upgrades.clickOnCrossButton);
        Transform infoPopup = Kit.Img("LockedItemPopup", upgrades.transform, false).transform;
        upgrades.infoDialogue = Kit.Img("LockedItemDialogue", infoPopup, false).gameObject;
        upgrades.infoDialogueText = Kit.Label("UnlockText", upgrades.infoDialogue.transform);
        CloseButton(upgrades.infoDialogue, ui);
        Kit.Btn("ContinueButton", upgrades.transform, upgrades.clickOnContinueButton);
    }

    static GameObject FromTo(string name, Transform dialogue, out Image[] images, out Text[] texts)
    {
        Transform part = Kit.Obj(name + "Part", dialogue, false).transform;
        images = new[] { Kit.Img(name + "From", part), Kit.Img(name + "To", part) };
        texts = new[] { Kit.Label(name + "FromText", images[0].transform), Kit.Label(name + "ToText", images[1].transform) };
        return part.gameObject;
    }

    // World 0 (burgers, levels 1-20).
    static void Racks0(Transform dishes, Transform counters)
    {
        Item<SteakUpgrade>(dishes, "SteakSprite");
        Item<SteakStoveUpgrade>(dishes);
        Item<PlatesUpgrade>(dishes);
        Item<TomatoUpgrade>(dishes, "Mix_Vegi_Sprite");
        Item<KitchupUpgrade>(dishes, "kitchupSprite");
        Item<FishUpgrade>(dishes, "fishSprite").squarePlate = Kit.Art("SquareFishPlate");
        Item<FishStoveUpgrade>(dishes);
        Item<FishPlatesUpgrade>(dishes);
        Item<Fries_L_Upgrade>(dishes, "fries_L_Sprite");
        Item<Sauce_R_Upgrade>(dishes, "Rice_S_Sprite");
        // The coins item is built right after its machine, so it follows the machine on the
        // counters rack and is linked to it.
        Item<CakeMakerUpgrade>(counters, "cakeSprite").cakeCoinsUpgrade = Item<CakeCoinsUpgrade>(counters);
        Item<JuicerMachineUpgrade>(counters, "juiceSprite").glassCoinsUpgrade = Item<GlassCoinsUpgrade>(counters);
    }

    // World 1 (shashlik and Chinese rice, levels 21-40).
    static void Racks1(Transform dishes, Transform counters)
    {
        Item<ShashlikUpgrade>(dishes, "shashlikSprite");
        Item<ShashlikStoveUpgrade>(dishes);
        Item<PlatesScene2Upgrade>(dishes);
        Item<Onion_Mix_Salad_Upgrade>(dishes, "onion_Salad_Sprite");
        Item<BBQSauceUpgrade>(dishes, "bbqSauceSprite");
        Item<Chinies_Rice_Upgrade>(dishes, "chinies_Rice_Sprite");
        Item<Chinies_Rice_StoveUpgrade>(dishes);
        Item<PlateRiceScene2Upgrade>(dishes);
        Item<Chinies_Rice_Sauce_Upgrade>(dishes, "chinies_Rice_Sauce_Sprite");
        Item<Chinies_Rice_Salad_Upgrade>(dishes, "chinies_Rice_Salad_Sprite");
        Item<PieMakerUpgrade>(counters, "pieSprite").pieCoinsUpgrade = Item<PieCoinsUpgrade>(counters);
        Item<SodaMachineUpgrade>(counters, "sodaSprite").sodaGlassCoinsUpgrade = Item<SodaGlassCoinsUpgrade>(counters);
    }

    // World 2 (dosa and poori, levels 81-100).
    static void Racks2(Transform dishes, Transform counters)
    {
        Item<DosaUpgrade>(dishes, "dosa");
        Item<DosaStoveUpgrade>(dishes);
        Item<DosaPlatesUpgrade>(dishes);
        Item<DosaSaladUpgrade>(dishes, "dosaSalad");
        Item<DosaSauceUpgrade>(dishes, "dosaSauce");
        Item<PooriUpgrade>(dishes, "poori");
        Item<PooriStoveUpgrade>(dishes);
        Item<PooriPlatesUpgrade>(dishes);
        Item<PooriSaladUpgrade>(dishes, "pooriSalad");
        Item<PooriSauceUpgrade>(dishes, "pooriSauce");
        Item<BhajiUpgrade>(dishes, "pooriBhaji");
        Item<BhajiStoveUpgrade>(dishes);
        Item<OnionPlatesUpgrade>(dishes);
        Item<GolGappy_MakerUpgrade>(counters, "golGappy").golGappyCoinsUpgrade = Item<GolGappyCoinsUpgrade>(counters);
        Item<Lassi_Chatti_Upgrade>(counters, "lassiGlass").lassiGlassCoinsUpgrade = Item<LassiGlassCoinsUpgrade>(counters);
    }

    // World 3 (Little India: jalaibi and pratha, levels 41-80).
    static void Racks3(Transform dishes, Transform counters)
    {
        Item<JalaibiUpgrade>(dishes, "jalaibi");
        Item<JalaibiStoveUpgrade>(dishes);
        Item<JalaibiPlatesUpgrade>(dishes);
        Item<KheerUpgrade>(dishes, "kheer");
        Item<GulabJamanUpgrade>(dishes, "gulabJaman");
        Item<PrathaUpgrade>(dishes, "pratha");
        Item<PrathaStoveUpgrade>(dishes);
        Item<PrathaPlatesUpgrade>(dishes);
        Item<PrathaSauceUpgrade>(dishes, "prathaSauce");
        Item<PrathaSaladUpgrade>(dishes, "prathaSalad");
        Item<KababUpgrade>(dishes, "kabab");
        Item<KababStoveUpgrade>(dishes);
        Item<JuiceSugerCaneMachineUpgrade>(counters, "sugerCaneJuiceGlass").juiceCoinsUpgrade = Item<SugerCaneJuiceCoinsUpgrade>(counters);
        Item<NanCoinsUpgrade>(counters);
    }

    // An upgrade item on its rack: its look at each step ("Steak 1".."Steak 3", a box while locked), the price tag, the done mark and,
    // last, the recommendation. Plates give more plates, stoves and machines more of them and a shorter time, the rest a higher price.
    // orderSprite is the ProductsGame sprite the item sets for the order bubble: step 1 keeps its name, steps 2 and 3 add theirs;
    // an add-on has one set a step of its dish (upgradeOrder0/1/2Images), named after that step ("on dish 2").
    static T Item<T>(Transform rack, string orderSprite = null) where T : UpgradeItems
    {
        // The type name minus "Upgrade", with outer underscores trimmed. For example,
        // Fries_L_Upgrade gives "Fries_L" and SteakUpgrade gives "Steak".
        string look = typeof(T).Name.Replace("Upgrade", "").Trim('_');
        // The Button is added before the item component, which goes on the same object.
        T item = Kit.Img(typeof(T).Name, rack).gameObject.AddComponent<Button>().gameObject.AddComponent<T>();
        item.priceInfo = Kit.Img("PriceInfo", item.transform).gameObject;
        item.coinsInfoText = Kit.Label("PriceText", item.priceInfo.transform);
        item.finishUpgradeImage = Kit.Img("Done", item.transform, false);
        Kit.Img("Recommended", item.transform, false);
        item.boxImage = Kit.Art("LockedBox");
        item.upgradeImages = new[] { Kit.Art(look + " 1"), Kit.Art(look + " 2"), Kit.Art(look + " 3") };
        foreach (FieldInfo f in typeof(T).GetFields())
            if (orderSprite != null && f.FieldType == typeof(Sprite[]) && f.Name.StartsWith("upgradeOrder"))
            {
                // "upgradeOrder" is 12 characters long, so character 12 is the step digit.
                // upgradeOrder1Images with "SteakSprite" gives "SteakSprite on dish 2",
                // "SteakSprite 2 on dish 2" and "SteakSprite 3 on dish 2".
                string dish = f.Name == "upgradeOrderImages" || f.Name[12] == '0' ? "" : " on dish " + (f.Name[12] - '0' + 1);
                f.SetValue(item, new[] { Kit.Art(orderSprite + dish), Kit.Art(orderSprite + " 2" + dish), Kit.Art(orderSprite + " 3" + dish) });
            }
        Kit.Blank(item);
        // "Plate" also matches "Plates", so PlatesScene2 and FishPlates count as plates. The
        // plates test is checked before the machine test.
        bool plates = look.Contains("Plate");
        bool machine = look.Contains("Stove") || look.Contains("Maker") || look.Contains("Machine") || look.Contains("Chatti");
        // Two sprites each, one for the "from" side and one for the "to" side. An empty array
        // means the item shows no quantity line.
        item.quantityImage = plates || machine ? new[] { Kit.Art("Quantity"), Kit.Art("Quantity") } : new Sprite[0];
        item.advantageImage = plates ? new Sprite[0] : machine ? new[] { Kit.Art("CookTime"), Kit.Art("CookTime") } : new[] { Kit.Art("CoinsADish"), Kit.Art("CoinsADish") };
        return item;
    }
}
