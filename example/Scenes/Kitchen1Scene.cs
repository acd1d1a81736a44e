// World 1's kitchen (levels 21-40) of the "GamePlay" scene: shashlik and Chinese rice stoves, plates, add-ons,
// the pie oven and the soda machine. Its items join the managers world 0's kitchen made.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

partial class GamePlayScene
{
    // World 1's spotlights (Tutorial.bgsForTutorial) and the object of GameManager.objectsForTutorial each goes with:
    // the oven's step lights bg 26 and the baked pie's bg 19.
    static readonly int[,] spotlightsOfWorld1 = { { 13, 12 }, { 14, 13 }, { 15, 14 }, { 16, 15 }, { 17, 16 }, { 18, 17 },
        { 26, 18 }, { 19, 25 }, { 20, 19 }, { 21, 20 }, { 22, 21 }, { 23, 22 }, { 24, 23 } };

    // As in world 0, the first stove, plate, pie holder, soda machine and its holder are there from the start; the add-ons
    // follow world 0's in GameManager.unlockItemsbyLevel (4-7).
    void Kitchen1(Transform kitchen)
    {
        // Replaces the trash field world 0's kitchen set; each kitchen keeps its own trash object.
        trash = Kit.Img("Trash", kitchen).gameObject;

        // Dish A: shashlik, grill, plate, onion salad and BBQ sauce.
        Shashlik shashlik = Food<Shashlik>("Shashlik", kitchen, ProductsGame.SHASHLIK);
        stoves.shashlikStove = Stoves<ShashlikStove>("ShashlikStove", kitchen);
        plates.shashlikPlates = Plates<ShashlikPlate>("ShashlikPlate", kitchen, "ShashlikPlate");
        AdOn1_1 onionSalad = Vegetable<AdOn1_1>("AdOn1_1", kitchen, ProductsGame.ONION_SALAD);
        AdOn3_1 bbqSauce = SauceItem<AdOn3_1>("AdOn3_1", kitchen, ProductsGame.BBQ_SAUCE);

        // Dish B: Chinese rice, pan, plate, Manchurian sauce and rice salad.
        ChiniesRice rice = Food<ChiniesRice>("ChiniesRice", kitchen, ProductsGame.CHINIES_RICE);
        stoves.chinies_Rice_Stove = Stoves<Chinies_Rice_Stove>("ChiniesRiceStove", kitchen);
        plates.chiniesRicePlates = Plates<ChiniesRicePlate>("ChiniesRicePlate", kitchen, "ChiniesRicePlate");
        AdOn2_1 manchurianSauce = SauceItem<AdOn2_1>("AdOn2_1", kitchen, ProductsGame.MANCHURIAN_SAUCE);
        AdOn4_1 riceSalad = Vegetable<AdOn4_1>("AdOn4_1", kitchen, ProductsGame.RICE_SALAD);

        // Concat builds new arrays with world 0's entries first, so shashlik's index equals world
        // 0's count of cooking items.
        cookingItems.cookingItems = cookingItems.cookingItems.Concat(new CookingItem[] { shashlik, rice }).ToArray();
        vegetables.vegitables = vegetables.vegitables.Concat(new Vegitables[] { onionSalad, riceSalad }).ToArray();
        sauces.sauces = sauces.sauces.Concat(new Sauce[] { bbqSauce, manchurianSauce }).ToArray();

        // C: the oven bakes pies onto its holders; D: the soda machines pour glasses onto theirs by themselves.
        PieMaker oven = PieStation(kitchen);
        SodaStation(kitchen);

        // Copied from index 12: shashlik 12, its stove 13, its plate 14, rice 15, its stove 16,
        // its plate 17, oven 18, first soda holder 19, onion salad 20, rice salad 21, BBQ sauce
        // 22, Manchurian sauce 23. These match the spotlight pairs above, so { 26, 18 } is the
        // oven.
        GameObject[] pointed = { shashlik.gameObject, stoves.shashlikStove[0].gameObject, plates.shashlikPlates[0].gameObject,
            rice.gameObject, stoves.chinies_Rice_Stove[0].gameObject, plates.chiniesRicePlates[0].gameObject, oven.gameObject,
            glassHolders.sodaGlassHolders[0].gameObject, onionSalad.gameObject, riceSalad.gameObject, bbqSauce.gameObject, manchurianSauce.gameObject };
        // objectsForTutorial needs at least 26 entries for the write below; CopyTo throws if it
        // has fewer than 24.
        pointed.CopyTo(gm.objectsForTutorial, 12);
        // Index 24 is left as it was; 25, the first pie holder, goes with bg 19.
        gm.objectsForTutorial[25] = desserts.pieHolders[0].gameObject;
        // The unlock order is 4 onion salad, 5 Manchurian sauce, 6 BBQ sauce, 7 rice salad, which
        // is not the order they were made in.
        gm.unlockItemsbyLevel = gm.unlockItemsbyLevel.Concat(new[] { onionSalad.gameObject, manchurianSauce.gameObject,
            bbqSauce.gameObject, riceSalad.gameObject }).ToArray();
    }

    // The oven: a tap closes its door for the baking time, then it opens and sends PieMaker.pieToMake pies out.
    PieMaker PieStation(Transform kitchen)
    {
        PieMaker oven = ImgPart<PieMaker>("PieMaker", kitchen);
        oven.gameManager = gm;
        oven.isClickable = true;
        oven.timer = Kit.Img("Timer", oven.transform, false).gameObject;
        Kit.Img("Fill", oven.timer.transform).fillAmount = 0f;
        oven.Glow = Kit.Obj("Glow", oven.transform, false);
        oven.upgradeImage = new[] { Kit.Art("PieMaker"), Kit.Art("PieMakerUpgrade1"), Kit.Art("PieMakerUpgrade2") };
        oven.upgrade0OpenCloseDoor = new[] { Kit.Art("PieMakerOpen"), Kit.Art("PieMakerClosed") };
        oven.upgrade1OpenCloseDoor = new[] { Kit.Art("PieMakerUpgrade1Open"), Kit.Art("PieMakerUpgrade1Closed") };
        oven.upgrade2OpenCloseDoor = new[] { Kit.Art("PieMakerUpgrade2Open"), Kit.Art("PieMakerUpgrade2Closed") };
        oven.openCloseDoor = new Sprite[2];   // upgradeItem puts the doors of the oven's upgrade in

        // The pie the oven copies: it flies to a holder and can be tapped once there.
        Pie pie = ImgPart<Pie>("Pie", oven.transform, false);
        // The template pie ignores raycasts, so Host.Tap refuses it.
        pie.GetComponent<Image>().raycastTarget = false;
        pie.gameManager = gm;
        pie.pieMaker = oven;
        pie.isClickable = true;
        pie.upgradedImage = new[] { Kit.Art("Pie"), Kit.Art("PieUpgrade1"), Kit.Art("PieUpgrade2") };
        oven.pie = pie.gameObject;

        desserts.pie = pie;
        desserts.pieHolders = Holders<PieHolder>("PieHolder", kitchen, desserts);
        gm.pieMaker = oven;
        return oven;
    }

    // The soda machine: three taps, each filling its own glass (the first open from the start), which goes to a free holder.
    void SodaStation(Transform kitchen)
    {
        Jicer_Soda_Manager machine = ImgPart<Jicer_Soda_Manager>("SodaMachine", kitchen);
        machine.gameManager = gm;
        machine.head = Kit.Img("Head", machine.transform);
        machine.upgradeImage = new[] { Kit.Art("SodaMachine"), Kit.Art("SodaMachineUpgrade1"), Kit.Art("SodaMachineUpgrade2") };
        machine.headImage = new[] { Kit.Art("SodaHead"), Kit.Art("SodaHeadUpgrade1"), Kit.Art("SodaHeadUpgrade2") };
        machine.juicerSoda = new Juicer_Soda[3];
        glassHolders.glass_Sodas = new Glass_Soda[3];
        for (int i = 0; i < 3; i++)
        {
            // Only the first tap starts active and unlocked.
            Juicer_Soda tap = Part<Juicer_Soda>("SodaTap" + (i + 1), machine.transform, i == 0);
            tap.juicer_Soda_Manager = machine;
            tap.isLocked = i > 0;
            tap.pouringImage = Kit.Img("Pouring", tap.transform, false);
            tap.timer = Kit.Img("Timer", tap.transform, false).gameObject;
            Kit.Img("Fill", tap.timer.transform).fillAmount = 0f;
            tap.spriteOfPouring = new Sprite[2];
            tap.spriteOf0Pouring = Kit.Arts("SodaPouring", 2);
            tap.spriteOf1Pouring = Kit.Arts("SodaPouringUpgrade1_", 2);
            tap.spriteOf2Pouring = Kit.Arts("SodaPouringUpgrade2_", 2);
            tap.glassPositionInJuicer = Kit.Obj("GlassPlace", tap.transform);

            // The glass under the tap fills up; a copy of it, full, goes to the holders.
            Glass_Soda glass = ImgPart<Glass_Soda>("SodaGlass", tap.glassPositionInJuicer.transform);
            // The glass under the tap ignores raycasts too, so it can't be tapped while it fills.
            glass.GetComponent<Image>().raycastTarget = false;
            Kit.Img("Soda", glass.transform).fillAmount = 0f;
            glass.gameManager = gm;
            glass.juicer = tap;
            // This is the number of the tap the glass belongs to: 0, 1 or 2.
            glass.unlockNumber = i;
            glass.isClickable = true;
            glass.isDrink = true;
            glass.upgradeImage = new[] { Kit.Art("SodaGlass"), Kit.Art("SodaGlassUpgrade1"), Kit.Art("SodaGlassUpgrade2") };
            glass.fillImages = new[] { Kit.Art("Soda"), Kit.Art("SodaUpgrade1"), Kit.Art("SodaUpgrade2") };
            glass.upgradeTableImage = new[] { Kit.Art("SodaGlassFull"), Kit.Art("SodaGlassFullUpgrade1"), Kit.Art("SodaGlassFullUpgrade2") };
            tap.glass = glass.gameObject;
            machine.juicerSoda[i] = tap;
            glassHolders.glass_Sodas[i] = glass;
        }

        glassHolders.sodaGlassHolders = Holders<GlassHolder_Soda>("SodaHolder", kitchen, glassHolders);
        gm.juicer_Soda_Manager = machine;
    }
}
