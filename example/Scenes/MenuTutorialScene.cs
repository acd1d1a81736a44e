// The "Main Menu" scene's Tutorial: the hand that LevelManager.commonDataOfTargetScreen points at the target screen's
// upgrade button on levels 3-8, and the boosts at a boost the first time it unlocks. It has no spotlights or dialogue bars there.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MenuTutorial(Transform canvas)
    {
        Tutorial tutorial = Kit.Add<Tutorial>("Tutorial", canvas);
        tutorial.hand = Kit.Img("Hand", tutorial.transform, false).gameObject;
        // Empty arrays, not spotlights or bars: this scene's tutorial only moves the hand, so it
        // has nothing to light or show.
        tutorial.bgsForTutorial = new GameObject[0];
        tutorial.dialogueBar = new GameObject[0];
        tutorial.dialogueBarPositions = new Transform[0];
        tutorial.textOfCharacter = new Text[0];
    }
}
