// The level map of the "Main Menu" scene: a stone for every level of LevelsData on the map of its world,
// the key doors, the doors to the next world, the bonus button and the loading screen.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The maps in the order the player meets them: levels 1-20 (burgers), 21-40 (Chinese), 41-80 (Little India), 81-100 (Indian).
    static readonly int[] firstLevelOfMap = { 1, 21, 41, 81, 101 };

    static GameObject LevelMap(Transform canvas, MainMenuUI menuUI, MainMenu mainMenu)
    {
        LevelManager levels = Kit.Add<LevelManager>("LevelSelection", canvas, false);
        ActiveNewWorld worlds = levels.gameObject.AddComponent<ActiveNewWorld>();
        levels.mainMenu = mainMenu;
        levels.mainMenuUi = menuUI;
        worlds.mainMenuUI = menuUI;
        Kit.Btn("HomeButton", levels.transform, menuUI.clickOnHomeButton);
        Transform keys = Kit.Img("Keys", levels.transform).transform;    // where a new key flies to

        // One scroll view a map, the first one shown; a map past the first has a way back.
        int maps = firstLevelOfMap.Length - 1;
        levels.scrolViews = new GameObject[maps];
        levels.scrollValueBar = new Scrollbar[maps];
        levels.level = new Level[LevelsData.levels.GetLength(0)];
        Sprite[] stones = { Kit.Art("LockStone"), Kit.Art("UnlockStone"), Kit.Art("CompleteStone") };
        for (int m = 0; m < maps; m++)
        {
            Transform map = Kit.Obj("WorldMap" + m, levels.transform, m == 0).transform;
            levels.scrolViews[m] = map.gameObject;
            levels.scrollValueBar[m] = Kit.Add<Scrollbar>("ScrollBar", map);
            int previous = m - 1;
            if (m > 0) Kit.Btn("PreviousWorldButton", map, () => levels.activeScrolView(previous));
            for (int n = firstLevelOfMap[m]; n < firstLevelOfMap[m + 1]; n++)
                levels.level[n - 1] = LevelStone(n, m, map, levels, keys, stones);
        }
        worlds.worlds = levels.scrolViews;

        // The door at the end of a map shows when its last level is done; the one to Little India is also
        // the manager's new-world button, shown from level 35 and working from level 41.
        for (int m = 1; m < maps; m++)
            levels.level[firstLevelOfMap[m] - 2].newWorldButton = WorldDoor(m, levels.scrolViews[m - 1].transform, worlds);
        levels.newWorldButton = levels.level[39].newWorldButton;
        levels.newWorldButton.GetComponent<Button>().enabled = false;

        Button bonus = Kit.Btn("BonusButton", levels.scrolViews[1].transform, levels.BonusLevelClicked, false);
        Kit.Label("BonusText", bonus.transform, "Bonus levels");
        Kit.Img("BonusIcon", bonus.transform);
        Kit.Obj("BonusGlow", bonus.transform).AddComponent<Animator>().enabled = false;
        levels.levelBonus = bonus.gameObject;

        LevelScreens(levels, menuUI);
        menuUI.loading = Kit.Img("Loading", canvas, false).gameObject;
        menuUI.fillLoadingImage = Kit.Img("LoadingBar", menuUI.loading.transform);
        menuUI.fillLoadingImage.fillAmount = 0f;
        return levels.gameObject;
    }

    // A level's stone: locked until playAnimations finds the level reached; its number, stars, key and key door.
    static Level LevelStone(int n, int map, Transform parent, LevelManager levels, Transform keys, Sprite[] stones)
    {
        Image stone = Kit.Img("Level" + n, parent);
        stone.sprite = stones[0];
        stone.gameObject.AddComponent<Button>().enabled = false;   // playAnimations enables the levels reached
        Level level = stone.gameObject.AddComponent<Level>();
        Transform t = stone.transform;
        level.levelManager = levels;
        level.levelNumber = n;
        level.subLevelNumbers = 1;
        level.requiredKeys = (n - 1) / 5;                          // a key door every five levels
        level.key = LevelsData.levels[n - 1, 8];
        level.sceneNumber = n > 80 ? 2 : n > 40 ? 1 : 0;           // past 40: the download isDownloaded[sceneNumber - 1]
        level.scrolViewNumber = map;
        level.valueOfScroll = (float)(n - firstLevelOfMap[map]) / (firstLevelOfMap[map + 1] - firstLevelOfMap[map] - 1);
        level.selfImage = stone;
        level.lockImage = stones[0];
        level.unlockLevelStone = stones[1];
        level.completeLevelStone = stones[2];
        level.whiteCircle = Kit.Img("WhiteCircle", t, false).gameObject;
        level.particles = Kit.Obj("Particles", t, false);
        level.proPic = Kit.Img("ProPic", t, false).gameObject;
        level.text = Kit.Add<Text>("LevelText", t, false).gameObject;
        level.text.AddComponent<Outline>();
        level.starParent = Kit.Obj("Stars", t);
        for (int i = 1; i <= 3; i++)
            Kit.Img("Star" + i, level.starParent.transform).enabled = false;

        // The key of the level, shown on its stone while not taken; a level without one has an empty place.
        level.keyObject = level.key > 0 ? Kit.Img("Key", t, false).gameObject : Kit.Obj("NoKey", t, false);
        if (level.key > 0) level.keyObject.AddComponent<Animation>();
        level.keyMovePosition = new[] { keys, t };

        level.nextKeyDoor = new GameObject[0];
        if (n % 5 == 1 && n > 1)
        {
            // The door before this level: the keys of its slot the player has; it opens when they are all there.
            Transform door = Kit.Img("KeyDoor", t).transform;
            level.keyStatus = Kit.Label("KeyStatus", door);
            level.slotKeys = level.requiredKeys;
            level.nextKeyDoor = new[] { Kit.Img("OpenDoor", door, false).gameObject };
        }
        return level;
    }

    // The door to map `map`: the keys it needs are those of the levels before it.
    static GameObject WorldDoor(int map, Transform parent, ActiveNewWorld worlds)
    {
        GameObject door = null;
        door = Kit.Btn("NewWorldButton" + map, parent, () => worlds.loadWorld(door), false).gameObject;
        NewWorld world = door.AddComponent<NewWorld>();
        world.worldNumber = map;
        world.needKeys = (firstLevelOfMap[map] - 1) / 5;
        Kit.Label("DoorText", door.transform, "New world: " + world.needKeys + " keys");
        Kit.Img("KeysIcon", door.transform);
        Kit.Obj("Sparkle", Kit.Obj("Glow", door.transform).transform).AddComponent<Animator>().enabled = false;
        return door;
    }
}
