// The level selection screen of the "Main Menu" scene: so far the screen, its LevelManager and the way home.
using UnityEngine;

public static partial class Scenes
{
    static GameObject LevelMap(Transform canvas, MainMenuUI menuUI, MainMenu mainMenu)
    {
        LevelManager levels = Kit.Add<LevelManager>("LevelSelection", canvas, false);
        levels.mainMenu = mainMenu;
        levels.mainMenuUi = menuUI;
        levels.level = new Level[0];
        Kit.Btn("HomeButton", levels.transform, menuUI.clickOnHomeButton);
        return levels.gameObject;
    }
}
