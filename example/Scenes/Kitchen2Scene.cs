// World 2's kitchen (Indian, levels 81-100) of the "GamePlay" scene: dosa, poori with bhaji and the onion cutter,
// their add-ons, the lassi chatti and the gol gappa maker, and the spotlights of the level-81 tutorial.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

partial class GamePlayScene
{
    // Built after worlds 0 and 1: world 2's items go at the end of the shared managers' arrays.
    void Kitchen2(Transform kitchen, Transform managers)
    {
        trash = Kit.Img("Trash", kitchen).gameObject;

        // Dish A: dosa, stove, plate, the dosa salad and sauce.
        Dosa dosa = Food<Dosa>("Dosa", kitchen, ProductsGame.DOSA);
        stoves.dosaStoves = Stoves<DosaStove>("DosaStove", kitchen);
        plates.dosaPlates = Plates<DosaPlate>("DosaPlate", kitchen, "DosaPlate");
        AdOn1_2 dosaSalad = Vegetable<AdOn1_2>("DosaSalad", kitchen, ProductsGame.DOSA_SALAD);
        AdOn3_2 dosaSauce = SauceItem<AdOn3_2>("DosaSauce", kitchen, ProductsGame.DOSA_SAUCE);

        // Dish B: poori and bhaji, each on its stoves, both on one plate; the onion cutter cuts onto the onion
        // plates (shown with it, the locked ones in their lock art), from where a tap puts it on the poori.
        Poori poori = Food<Poori>("Poori", kitchen, ProductsGame.POORI);
        stoves.pooriStoves = new PooriStove[3];
        for (int i = 0; i < 3; i++)
        {
            PooriStove stove = Stove<PooriStove>("PooriStove" + (i + 1), kitchen, i);
            stove.byDefaultSmoke = Kit.Obj("HotOil", stove.transform, i == 0);
            stoves.pooriStoves[i] = stove;
        }
        Bhaji bhaji = Food<Bhaji>("Bhaji", kitchen, ProductsGame.BHAJI);
        stoves.bhajiStoves = Stoves<BhajiStove>("BhajiStove", kitchen);
        plates.pooriPlates = Plates<PooriPlate>("PooriPlate", kitchen, "PooriPlate");
        AdOn4_2 onion = Vegetable<AdOn4_2>("Onion", kitchen, ProductsGame.POORI_SALAD);
        plates.onionPlates = new OnionPlate[3];
        onion.onionPlatesForUnlock = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            OnionPlate plate = Plate<OnionPlate>("OnionPlate", i, kitchen, "OnionPlate");
            plate.unlockImage = Kit.Art("OnionPlate");
            plate.GetComponent<Image>().sprite = Kit.Art(i == 0 ? "OnionPlate" : "OnionPlateLocked");
            plate.originalPosition.gameObject.SetActive(true);
            plate.lockOfPlate.transform.SetParent(plate.originalPosition);
            onion.onionPlatesForUnlock[i] = plate.originalPosition.gameObject;
            plates.onionPlates[i] = plate;
        }
        AdOn2_2 pooriSauce = SauceItem<AdOn2_2>("PooriSauce", kitchen, ProductsGame.POORI_SAUCE);

        cookingItems.cookingItems = cookingItems.cookingItems.Concat(new CookingItem[] { dosa, poori, bhaji }).ToArray();
        vegetables.vegitables = vegetables.vegitables.Concat(new Vegitables[] { dosaSalad, onion }).ToArray();
        sauces.sauces = sauces.sauces.Concat(new Sauce[] { dosaSauce, pooriSauce }).ToArray();

        // C: the chatti pours lassi on its own, again after each glass served; D: a tap on the gol gappa maker.
        IndianDishesHolderManager indian = Part<IndianDishesHolderManager>("IndianDishesHolderManager", managers);
        indian.gameManager = gm;
        gm.indianDishesHolderManager = indian;
        LassiStation(kitchen, indian);
        GolGappyStation(kitchen, indian);
        gm.unlockItemsbyLevel = gm.unlockItemsbyLevel.Concat(new[] { dosaSalad.gameObject, onion.gameObject,
            dosaSauce.gameObject, pooriSauce.gameObject, indian.golGappyMaker.gameObject }).ToArray();

        // What the level-81 tutorial points at, by the index Tutorial.sendIDForTutorial uses (26-41).
        GameObject[] pointed = { dosa.gameObject, stoves.dosaStoves[0].gameObject, plates.dosaPlates[0].gameObject,
            poori.gameObject, stoves.pooriStoves[0].gameObject, bhaji.gameObject, stoves.bhajiStoves[0].gameObject,
            plates.pooriPlates[0].gameObject, indian.glassHolder_Lassi[0].gameObject, indian.golGappyMaker.gameObject,
            indian.golGappyHolders[0].gameObject, dosaSalad.gameObject, onion.gameObject, plates.onionPlates[0].gameObject,
            dosaSauce.gameObject, pooriSauce.gameObject };
        pointed.CopyTo(gm.objectsForTutorial, 26);
    }

    void LassiStation(Transform kitchen, IndianDishesHolderManager indian)
    {
        Chatti_Lassi chatti = ImgPart<Chatti_Lassi>("Chatti", kitchen);
        chatti.indianDishesHolderManager = indian;
        chatti.timer = Kit.Img("Timer", chatti.transform, false).gameObject;
        Kit.Img("Fill", chatti.timer.transform).fillAmount = 0f;
        chatti.chattiAnimation = Kit.Img("Pouring", chatti.transform, false);
        chatti.chattiAnimationSprite = Kit.Arts("LassiPouring", 3);
        chatti.upgradeImage = new[] { Kit.Art("Chatti"), Kit.Art("ChattiUpgrade1"), Kit.Art("ChattiUpgrade2") };
        chatti.glassToMake = 3;   // one for each holder; those with no free holder are dropped

        // The glass the chatti copies: it flies to a free holder and is tapped there to serve.
        Glass_Lassi glass = ImgPart<Glass_Lassi>("LassiGlass", chatti.transform, false);
        glass.indianDishesHolderManager = indian;
        glass.chatti_Lassi = chatti;
        glass.isDrink = true;
        glass.upgradeImage = new[] { Kit.Art("LassiGlass"), Kit.Art("LassiGlassUpgrade1"), Kit.Art("LassiGlassUpgrade2") };
        chatti.glass = glass.gameObject;

        indian.chatti_Lassi = chatti;
        indian.glass_Lassi = glass;
        indian.glassHolder_Lassi = Holders<GlassHolder_Lassi>("LassiHolder", kitchen, indian);
    }

    void GolGappyStation(Transform kitchen, IndianDishesHolderManager indian)
    {
        GolGappyMaker maker = ImgPart<GolGappyMaker>("GolGappyMaker", kitchen, false);
        maker.indianDishesHolderManager = indian;
        maker.isClickable = true;
        maker.unlockParticles = Kit.Obj("UnlockParticles", maker.transform, false);
        maker.timer = Kit.Img("Timer", maker.transform, false).gameObject;
        Kit.Img("Fill", maker.timer.transform).fillAmount = 0f;
        maker.upgradeImage = new[] { Kit.Art("GolGappyMaker"), Kit.Art("GolGappyMakerUpgrade1"), Kit.Art("GolGappyMakerUpgrade2") };

        // The gol gappa the maker copies: it can be tapped once on its holder.
        GolGappy golGappy = ImgPart<GolGappy>("GolGappy", maker.transform, false);
        golGappy.GetComponent<Image>().raycastTarget = false;
        golGappy.gameManager = gm;
        golGappy.golGappyMaker = maker;
        golGappy.isClickable = true;
        golGappy.upgradedImage = new[] { Kit.Art("GolGappy"), Kit.Art("GolGappyUpgrade1"), Kit.Art("GolGappyUpgrade2") };
        maker.golGappy = golGappy.gameObject;

        indian.golGappyMaker = maker;
        indian.golGappy_Script = golGappy;
        indian.golGappyHolders = Holders<GolGappyHolder>("GolGappyHolder", kitchen, indian);
    }

    // The level-81 tutorial's spotlights (Tutorial.bgsForTutorial) and the objects they light: bg = the pointed object's index + 1.
    static readonly int[,] spotlightsOfWorld2 = { { 27, 26 }, { 28, 27 }, { 29, 28 }, { 30, 29 }, { 31, 30 }, { 32, 31 }, { 33, 32 }, { 34, 33 }, { 35, 34 }, { 36, 35 }, { 37, 36 }, { 38, 37 }, { 39, 38 }, { 40, 39 }, { 41, 40 }, { 42, 41 } };
}
