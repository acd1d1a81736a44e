// The "GamePlay" scene: its kitchens come with the gameplay issue; its load says what it was asked for.
using UnityEngine;

public static partial class Scenes
{
    static void GamePlay()
    {
        Debug.Log("GamePlay: the kitchen is not built yet (asked for level " + ItemsEconomy.instance.levelNumber + ")");
    }
}
