// The tutorial of the "GamePlay" scene (level 1 of world 0, 21 of world 1, 81 of world 2, 41 of world 3): the hand, the dialogue bars, the spotlights it lights
// and the trash and burn hints. Built after the kitchens, so a spotlight's placeholder art names what it lights.
using UnityEngine;
using UnityEngine.UI;

partial class GamePlayScene
{
    // World 0's spotlights (Tutorial.bgsForTutorial) and the object of GameManager.objectsForTutorial that
    // Tutorial.sendIDForTutorial points the hand at with each: mostly the same index, but the cake maker's step
    // lights bg 25 and the cut cake's bg 6. Bg 12 goes with the side target's dialogue, without the hand.
    static readonly int[,] spotlightsOfWorld0 = { { 0, 0 }, { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 }, { 5, 5 }, { 6, 24 },
        { 7, 7 }, { 8, 8 }, { 9, 9 }, { 10, 10 }, { 11, 11 }, { 25, 6 } };

    // The spotlights of this scene's kitchens: worlds 0 to 2 here, world 3's in "GamePlay Little Inida".
    int[][,] spotlightsOfKitchens = { spotlightsOfWorld0, spotlightsOfWorld1, spotlightsOfWorld2 };

    void Tutorial()
    {
        // This has to run after the kitchens are built: Spotlights reads gm.objectsForTutorial and
        // gm.gplays.
        tutorial = Part<Tutorial>("Tutorial", null);
        tutorial.gameManager = gm;
        tutorial.hand = Kit.Img("Hand", tutorial.transform, false).gameObject;
        // There are 43 spotlight slots, so every bg index in spotlightsOfKitchens must be below
        // 43.
        tutorial.bgsForTutorial = new GameObject[43];
        for (int i = 0; i < tutorial.bgsForTutorial.Length; i++)
            tutorial.bgsForTutorial[i] = Kit.Img("TutorialBg" + i, tutorial.transform, false).gameObject;
        // Bg 12 lights the side target and has no row in world 0's table, so its art is named
        // here.
        tutorial.bgsForTutorial[12].GetComponent<Image>().sprite = Kit.Art("Spotlight on SideTarget");

        foreach (int[,] table in spotlightsOfKitchens)
            Spotlights(table);

        tutorial.dialogueBar = new GameObject[3];
        tutorial.textOfCharacter = new Text[3];
        for (int i = 0; i < tutorial.dialogueBar.Length; i++)
        {
            tutorial.dialogueBar[i] = Kit.Img("TutorialBar" + (i + 1), tutorial.transform, false).gameObject;
            tutorial.textOfCharacter[i] = Kit.Label("TutorialText", tutorial.dialogueBar[i].transform);
        }
        // Where the bars show (1-3) and where they wait off screen (4-5): places, nothing to see.
        tutorial.dialogueBarPositions = new Transform[5];
        for (int i = 0; i < tutorial.dialogueBarPositions.Length; i++)
            tutorial.dialogueBarPositions[i] = Kit.Obj("TutorialBarPlace" + (i + 1), tutorial.transform, false).transform;

        // The trash and burn hints stay until tapped away.
        TutorialHint("Trash", "Tap a burnt item or double-tap a wrong plate to throw it away.", out GameObject trashBg, out GameObject trashBar, out Transform trashPlace);
        // The trash hint's fields are arrays, so its one bg, bar and place are wrapped. The burn
        // hint's fields take them directly.
        tutorial.BGTrash = new[] { trashBg };
        tutorial.dialogueBarTrash = new[] { trashBar };
        tutorial.dialogueBarPositionsTrash = new[] { trashPlace };
        TutorialHint("Burn", "Serve cooked food before it burns!", out tutorial.BGBurn, out tutorial.dialogueBarBurn, out tutorial.dialogueBarPositionsBurn);
    }

    // Each station the hand points at has its own place on the screen of its kitchen (the hand goes to its position),
    // and its spotlight is named after it.
    void Spotlights(int[,] spotlights)
    {
        for (int s = 0; s < spotlights.GetLength(0); s++)
        {
            // Column 1 picks the object and column 0 the spotlight. Row { 6, 24 } names bg 6 after
            // object 24.
            GameObject target = gm.objectsForTutorial[spotlights[s, 1]];
            tutorial.bgsForTutorial[spotlights[s, 0]].GetComponent<Image>().sprite = Kit.Art("Spotlight on " + target.name);
            Transform station = target.transform;
            // This climbs to the ancestor that sits directly under one of gm.gplays. Every target
            // must be inside one of them.
            while (System.Array.IndexOf(gm.gplays, station.parent.gameObject) < 0)
                station = station.parent;
            // Row s goes to x = 100 * (s + 1) and y = -500, so world 0's 13 rows span x = 100 to
            // 1300. s restarts for each kitchen.
            Place(station, new Vector3(100f * (s + 1), -500f, 0f));
        }
    }

    void TutorialHint(string name, string text, out GameObject bg, out GameObject bar, out Transform place)
    {
        GameObject hint = Kit.Img(name + "TutorialBar", tutorial.transform, false).gameObject;
        Kit.Label("TutorialText", hint.transform, text);
        // The variable is declared first so the lambda can use it: a local can't be read inside
        // its own initializer.
        GameObject backdrop = null;
        backdrop = Kit.Btn(name + "TutorialBg", tutorial.transform, () =>
        {
            // Tapping the backdrop hides both the hint bar and the backdrop.
            tutorial.clickOnOnButton(hint);
            tutorial.clickOnOnButton(backdrop);
        }, false).gameObject;
        bg = backdrop;
        bar = hint;
        place = Kit.Obj(name + "TutorialBarPlace", tutorial.transform, false).transform;
    }

    // A station and all it holds stand at one place (positions are plain values in the stand-in, so every child moves too).
    static void Place(Transform station, Vector3 position)
    {
        // Every descendant gets the same position as the station, not an offset from it.
        station.position = position;
        for (int i = 0; i < station.childCount; i++)
            Place(station.GetChild(i), position);
    }
}
