// The level map's screens: the target screen of a level, the bonus levels and their objective screen, and the dialogues.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the target screen, the bonus screens and the level pop-ups under the LevelManager and
    /// stores each part in a manager field; LevelMap calls it once the stones and world doors
    /// exist.
    /// </summary>
    static void LevelScreens(LevelManager levels, MainMenuUI ui)
    {
        // The target screen: level and sub-level, sub-level stars, the task, time or customers, side target, key.
        Transform holder = Kit.Obj("TargetScreens", levels.transform, false).transform;
        // The screen and its holder are both created with false, like the other screens here, so
        // nothing shows until the manager opens it.
        Transform screen = Kit.Img("TargetScreen", holder, false).transform;
        levels.targetScreen = screen.gameObject;
        levels.textForLevelNumber = Kit.Label("LevelNumberText", screen);
        levels.fillerOfLevelCounter = Kit.Img("SubLevelCounter", screen);
        // Three sub-level stars, indexes 0 to 2, named SubLevelStar1 to SubLevelStar3.
        levels.levelCounterStars = new Image[3];
        for (int i = 0; i < 3; i++)
            levels.levelCounterStars[i] = Kit.Img("SubLevelStar" + (i + 1), levels.fillerOfLevelCounter.transform);
        // Index 0 is the empty star and index 1 the full one.
        levels.levelCounterStarSprite = new[] { Kit.Art("StarEmpty"), Kit.Art("StarFull") };
        levels.targetImage = Kit.Img("TargetIcon", screen);
        levels.targetText = Kit.Label("TargetText", levels.targetImage.transform);
        levels.targetedIcons = new[] { Kit.Art("CoinsTarget"), Kit.Art("DishesTarget"), Kit.Art("ThumbsUpTarget") };
        levels.timer = Kit.Img("Timer", screen);
        levels.sideTarget = Kit.Img("SideTarget", screen);
        // Four side-target sprites, with index 0 the no-side-target picture, after the three
        // target icons above.
        levels.sideTargetImages = new[] { Kit.Art("NoSideTarget"), Kit.Art("NoBurn"), Kit.Art("NoDispose"), Kit.Art("NoAngryCustomer") };
        // A one-element array: the target screen has a single key image.
        levels.keysOnLevelTarget = new[] { Kit.Img("TargetKey", screen) };
        levels.notificationText = Kit.Label("TargetInfoText", screen);
        levels.playButton = Kit.Btn("PlayLevelButton", screen, levels.clickOnPlayButtonOfTargetScreen).gameObject;
        levels.upgradeButton = Kit.Btn("UpgradeButton", screen, levels.clickOnUpgradeButton, false).gameObject;
        levels.placeOfPlayButton = Kit.Obj("PlaceOfPlayButton", screen, false);
        levels.targetContent = Kit.Obj("TargetContent", screen, false);   // the target's details (LevelManager.clickOnShowTargetContent)
        Kit.Btn("CloseButton", screen, levels.hideTargetScreen);

        // The bonus levels (levels 20 and 40 of the table against the clock, customers without end) and their objective screen.
        Transform bonus = Kit.Obj("BonusScreens", levels.transform, false).transform;
        levels.bonusLevelDialog = Kit.Img("BonusLevelDialog", bonus, false).gameObject;
        // Two bonus stones: b = 1 gives level 20 with isTable1 true, and b = 2 gives level 40 with
        // isTable1 false.
        for (int b = 1; b <= 2; b++)
        {
            Image stone = Kit.Img("BonusLevel" + b, levels.bonusLevelDialog.transform);
            // Unlike the map stones, this Button is left enabled and isOpen is set, so these
            // stones do not wait for playAnimations to unlock them.
            stone.gameObject.AddComponent<Button>();
            Level level = stone.gameObject.AddComponent<Level>();
            level.levelManager = levels;
            level.levelNumber = 20 * b;
            level.subLevelNumbers = 1;
            level.isBonusLevel = true;
            level.isTable1 = b == 1;
            level.isOpen = true;
            Kit.Label("BonusLevelText", stone.transform, b == 1 ? "Burger table" : "Chinese table");
        }
        // The shared helper below closes this dialogue through clickOnCrossOfDialogues.
        CloseButton(levels.bonusLevelDialog, ui);
        levels.unlockBonusLevelDialog = Kit.Img("UnlockBonusLevelDialog", bonus, false).gameObject;
        Kit.Label("UnlockBonusText", levels.unlockBonusLevelDialog.transform, "Reach level 41 to open the bonus levels");
        CloseButton(levels.unlockBonusLevelDialog, ui);

        levels.ObjectiveScreen = Kit.Img("ObjectiveScreen", bonus, false).gameObject;
        Kit.Label("ObjectiveText", levels.ObjectiveScreen.transform, "Serve as many customers as you can before the time runs out");
        Kit.Img("BonusTable", levels.ObjectiveScreen.transform);
        // Burger table for level 20 and Chinese table for level 40, matching the stone labels
        // above.
        levels.bonusLevel1 = Kit.Art("BurgerTable");
        levels.bonusLevel2 = Kit.Art("ChineseTable");
        // The objective screen's play button calls the same handler as the target screen's, and
        // the next two sprites are the energy and gem faces for it.
        levels.playButton_ObjectiveScreen = Kit.Btn("BonusPlayButton", levels.ObjectiveScreen.transform, levels.clickOnPlayButtonOfTargetScreen).gameObject;
        levels.playButtonEnergy = Kit.Art("PlayForEnergy");
        levels.playButtonGems = Kit.Art("PlayForGems");
        CloseButton(levels.ObjectiveScreen, ui);

        // Why a level or a world can't open, and "no job available".
        Transform popups = Kit.Img("LevelPopups", levels.transform, false).transform;
        levels.informationDialogue = Kit.Img("InformationDialogue", popups, false).gameObject;
        levels.informationDialogueText = Kit.Label("InformationText", levels.informationDialogue.transform);
        CloseButton(levels.informationDialogue, ui);
        levels.noJobAvailableDialogue = Kit.Img("NoJobDialogue", popups, false).gameObject;
        Kit.Label("NoJobText", levels.noJobAvailableDialogue.transform, "No job available: you cooked all three shifts of this level");
        // This dialogue has no CloseButton; its OK button calls clickOnOkbuttonOfFindJob.
        Kit.Btn("OkButton", levels.noJobAvailableDialogue.transform, levels.clickOnOkbuttonOfFindJob);
    }

    /// <summary>
    /// Adds a CloseButton child to the dialogue; the lambda captures that dialogue, so one handler
    /// closes whichever dialogue the button belongs to.
    /// </summary>
    static void CloseButton(GameObject dialogue, MainMenuUI ui)
    {
        Kit.Btn("CloseButton", dialogue.transform, () => ui.clickOnCrossOfDialogues(dialogue));
    }
}
