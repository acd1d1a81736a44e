// The boosts of the "Main Menu" scene: the four boosts on the target screen (used before a level) and their manager's buy,
// info and shop dialogues.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // A boost unlocks when its level is reached (the level its Start reads); the gems buy one when the player has none.
    static void TargetScreenBoosts(LevelManager levels, GameObject shop)
    {
        Transform row = Kit.Obj("Boosts", levels.targetScreen.transform).transform;
        BoostsManager manager = row.gameObject.AddComponent<BoostsManager>();
        manager.levelManager = levels;
        // The level number here only feeds the "Unlocks at Level N" text.
        Boost<StoveBoost>("NoBurnBoost", 10, "No Burn: cooked food never burns on the stoves.", row, manager);
        Boost<StoveInstantBoost>("InstantCookBoost", 12, "Instant Cook: food cooks as soon as it is on the stove.", row, manager);
        Boost<CustomerBoost>("HappyCustomersBoost", 14, "Happy Customers: no customer gets angry.", row, manager);
        Boost<DoubleCoinsBoost>("DoubleCoinsBoost", 15, "Double Coins: every dish pays twice.", row, manager);

        // The dialogues open on the pop-up backdrop, where the shop is: the buy dialogue gives way to it when gems are short.
        Transform popups = shop.transform.parent;
        manager.shopDialogue = shop;
        Transform buy = Kit.Img("BoostBuyDialogue", popups, false).transform;
        manager.buyDialogue = buy.gameObject;
        manager.boostImage = Kit.Img("BoostImage", buy);
        manager.buyInfoText = Kit.Label("BuyInfoText", buy);
        manager.priceText = Kit.Label("PriceText", buy);
        manager.dialogueInformationPart = Kit.Obj("InformationPart", buy, false);
        manager.textOfInformation = Kit.Label("InformationText", manager.dialogueInformationPart.transform);
        manager.moreGemsRequiredObject = Kit.Img("MoreGemsRequired", manager.dialogueInformationPart.transform, false).gameObject;
        manager.buyBoostButton = Kit.Btn("BuyBoostButton", buy, manager.clickOnOkButton, false).gameObject;
        manager.buyGemsButton = Kit.Btn("BuyGemsButton", buy, manager.clickOnOkButton, false).gameObject;
        // Close hands over the dialogue itself; the info dialogue below does the same with its
        // own.
        Kit.Btn("CloseButton", buy, () => manager.clickOnCrossButton(buy.gameObject));

        GameObject info = Kit.Img("BoostInfoDialogue", popups, false).gameObject;
        manager.infoDialogue = info;
        manager.infoText = Kit.Label("InfoText", info.transform);
        Kit.Btn("CloseButton", info.transform, () => manager.clickOnCrossButton(info));
    }

    // Grey until its level; child 0 marks it in use, child 1 is the count badge (shown once unlocked).
    static void Boost<T>(string name, int level, string statement, Transform row, BoostsManager manager) where T : Boosts
    {
        // Declared before the button so the click lambda captures the variable. It is set by
        // AddComponent below, before any tap can come.
        T boost = null;
        Button button = Kit.Btn(name, row, () => boost.clickOnBoost());
        // The button is already in the row, so x is 150, 300, 450 and 600 for the four boosts.
        button.transform.position = new Vector3(150f * row.childCount, -400f, 0f);   // the tutorial's hand goes to it
        button.GetComponent<Image>().color = Color.gray;
        boost = button.gameObject.AddComponent<T>();
        boost.boostsManager = manager;
        boost.changeImage = Kit.Art(name);
        boost.priceOfBoost = 10;
        boost.textForStatement = statement;
        boost.unlockReqString = "Unlocks at Level " + level;
        // Made before BoostCount, so the mark is child 0 and the badge child 1.
        Kit.Img("ActiveMark", button.transform, false);
        boost.textForNumberOfBoosts = Kit.Label("BoostCountText", Kit.Img("BoostCount", button.transform, false).transform);
    }
}
