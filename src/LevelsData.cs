using System.Collections.Generic;

/// <summary>
/// The levels of the map: what ItemsEconomy.initializeData puts in the session of a level.
/// </summary>
public static class LevelsData
{
    // One row a level, row i is level i + 1. World = gpNumber: 0 burgers (levels 1-20), 1 Chinese (21-40),
    // 3 Little India (41-80), 2 Indian (81-100). Each sub-level adds a customer and a fifth of the target.
    // world, customers, most orders a customer, customer time (s), task (0 coins, 1 dishes, 2 thumbs up),
    // target, level time (s, 0 = the level counts customers), side target, key
    public static readonly int[,] levels =
    {
        { 0, 4, 1, 60, 1,   3,   0, 0, 0 }, // 1
        { 0, 4, 1, 60, 2,   3,   0, 0, 0 }, // 2
        { 0, 4, 2, 60, 0,  20,   0, 0, 0 }, // 3
        { 0, 4, 2, 60, 1,   4, 160, 0, 0 }, // 4
        { 0, 5, 2, 60, 2,   3,   0, 0, 1 }, // 5
        { 0, 5, 2, 60, 0,  25,   0, 0, 0 }, // 6
        { 0, 5, 3, 60, 1,   6,   0, 0, 0 }, // 7
        { 0, 5, 3, 60, 2,   3, 200, 2, 0 }, // 8
        { 0, 6, 3, 60, 0,  40,   0, 0, 0 }, // 9
        { 0, 6, 3, 60, 1,   8,   0, 0, 1 }, // 10
        { 0, 6, 3, 50, 2,   4,   0, 0, 0 }, // 11
        { 0, 6, 3, 50, 0,  40, 240, 0, 0 }, // 12
        { 0, 7, 3, 50, 1,   8,   0, 3, 0 }, // 13
        { 0, 7, 3, 50, 2,   5,   0, 0, 0 }, // 14
        { 0, 7, 3, 50, 0,  45,   0, 0, 1 }, // 15
        { 0, 7, 3, 50, 1,   8, 280, 0, 0 }, // 16
        { 0, 8, 3, 50, 2,   5,   0, 0, 0 }, // 17
        { 0, 8, 3, 50, 0,  50,   0, 1, 0 }, // 18
        { 0, 8, 3, 50, 1,   9,   0, 0, 0 }, // 19
        { 0, 8, 3, 50, 2,   5, 320, 0, 1 }, // 20
        { 1, 4, 1, 60, 1,   3,   0, 0, 0 }, // 21
        { 1, 4, 1, 60, 2,   3,   0, 0, 0 }, // 22
        { 1, 4, 2, 60, 0,  20,   0, 0, 0 }, // 23
        { 1, 4, 2, 60, 1,   4, 160, 0, 0 }, // 24
        { 1, 5, 2, 60, 2,   3,   0, 0, 1 }, // 25
        { 1, 5, 2, 60, 0,  25,   0, 0, 0 }, // 26
        { 1, 5, 3, 60, 1,   6,   0, 0, 0 }, // 27
        { 1, 5, 3, 60, 2,   3, 200, 2, 0 }, // 28
        { 1, 6, 3, 60, 0,  40,   0, 0, 0 }, // 29
        { 1, 6, 3, 60, 1,   8,   0, 0, 1 }, // 30
        { 1, 6, 3, 50, 2,   4,   0, 0, 0 }, // 31
        { 1, 6, 3, 50, 0,  40, 240, 0, 0 }, // 32
        { 1, 7, 3, 50, 1,   8,   0, 3, 0 }, // 33
        { 1, 7, 3, 50, 2,   5,   0, 0, 0 }, // 34
        { 1, 7, 3, 50, 0,  45,   0, 0, 1 }, // 35
        { 1, 7, 3, 50, 1,   8, 280, 0, 0 }, // 36
        { 1, 8, 3, 50, 2,   5,   0, 0, 0 }, // 37
        { 1, 8, 3, 50, 0,  50,   0, 1, 0 }, // 38
        { 1, 8, 3, 50, 1,   9,   0, 0, 0 }, // 39
        { 1, 8, 3, 50, 2,   5, 320, 0, 1 }, // 40
        { 3, 3, 1, 60, 1,   2,   0, 0, 0 }, // 41
        { 3, 4, 1, 60, 2,   3,   0, 0, 0 }, // 42
        { 3, 4, 2, 60, 0,  20,   0, 0, 0 }, // 43
        { 3, 4, 2, 60, 1,   4, 160, 0, 0 }, // 44
        { 3, 5, 2, 60, 2,   3,   0, 0, 1 }, // 45
        { 3, 5, 2, 60, 0,  25,   0, 0, 0 }, // 46
        { 3, 5, 3, 60, 1,   6,   0, 0, 0 }, // 47
        { 3, 5, 3, 60, 2,   3, 200, 2, 0 }, // 48
        { 3, 6, 3, 60, 0,  40,   0, 0, 0 }, // 49
        { 3, 6, 3, 60, 1,   8,   0, 0, 1 }, // 50
        { 3, 6, 3, 50, 2,   4,   0, 0, 0 }, // 51
        { 3, 6, 3, 50, 0,  40, 240, 0, 0 }, // 52
        { 3, 7, 3, 50, 1,   8,   0, 3, 0 }, // 53
        { 3, 7, 3, 50, 2,   5,   0, 0, 0 }, // 54
        { 3, 7, 3, 50, 0,  45,   0, 0, 1 }, // 55
        { 3, 7, 3, 50, 1,   8, 280, 0, 0 }, // 56
        { 3, 8, 3, 50, 2,   5,   0, 0, 0 }, // 57
        { 3, 8, 3, 50, 0,  50,   0, 1, 0 }, // 58
        { 3, 8, 3, 50, 1,   9,   0, 0, 0 }, // 59
        { 3, 8, 3, 50, 2,   5, 320, 0, 1 }, // 60
        { 3, 8, 3, 50, 0,  50,   0, 0, 0 }, // 61
        { 3, 8, 3, 50, 1,   9,   0, 0, 0 }, // 62
        { 3, 8, 3, 50, 2,   5,   0, 2, 0 }, // 63
        { 3, 8, 3, 50, 0,  50, 320, 0, 0 }, // 64
        { 3, 8, 3, 50, 1,   9,   0, 0, 1 }, // 65
        { 3, 8, 3, 50, 2,   5,   0, 0, 0 }, // 66
        { 3, 8, 3, 50, 0,  50,   0, 0, 0 }, // 67
        { 3, 8, 3, 50, 1,   9, 320, 3, 0 }, // 68
        { 3, 8, 3, 50, 2,   5,   0, 0, 0 }, // 69
        { 3, 8, 3, 50, 0,  50,   0, 0, 1 }, // 70
        { 3, 8, 3, 50, 1,   9,   0, 0, 0 }, // 71
        { 3, 8, 3, 50, 2,   5, 320, 0, 0 }, // 72
        { 3, 8, 3, 50, 0,  50,   0, 1, 0 }, // 73
        { 3, 8, 3, 50, 1,   9,   0, 0, 0 }, // 74
        { 3, 8, 3, 50, 2,   5,   0, 0, 1 }, // 75
        { 3, 8, 3, 50, 0,  50, 320, 0, 0 }, // 76
        { 3, 8, 3, 50, 1,   9,   0, 0, 0 }, // 77
        { 3, 8, 3, 50, 2,   5,   0, 2, 0 }, // 78
        { 3, 8, 3, 50, 0,  50,   0, 0, 0 }, // 79
        { 3, 8, 3, 50, 1,   9, 320, 0, 1 }, // 80
        { 2, 4, 1, 60, 1,   3,   0, 0, 0 }, // 81
        { 2, 4, 1, 60, 2,   3,   0, 0, 0 }, // 82
        { 2, 4, 2, 60, 0,  20,   0, 0, 0 }, // 83
        { 2, 4, 2, 60, 1,   4, 160, 0, 0 }, // 84
        { 2, 5, 2, 60, 2,   3,   0, 0, 1 }, // 85
        { 2, 5, 2, 60, 0,  25,   0, 0, 0 }, // 86
        { 2, 5, 3, 60, 1,   6,   0, 0, 0 }, // 87
        { 2, 5, 3, 60, 2,   3, 200, 2, 0 }, // 88
        { 2, 6, 3, 60, 0,  40,   0, 0, 0 }, // 89
        { 2, 6, 3, 60, 1,   8,   0, 0, 1 }, // 90
        { 2, 6, 3, 50, 2,   4,   0, 0, 0 }, // 91
        { 2, 6, 3, 50, 0,  40, 240, 0, 0 }, // 92
        { 2, 7, 3, 50, 1,   8,   0, 3, 0 }, // 93
        { 2, 7, 3, 50, 2,   5,   0, 0, 0 }, // 94
        { 2, 7, 3, 50, 0,  45,   0, 0, 1 }, // 95
        { 2, 7, 3, 50, 1,   8, 280, 0, 0 }, // 96
        { 2, 8, 3, 50, 2,   5,   0, 0, 0 }, // 97
        { 2, 8, 3, 50, 0,  50,   0, 1, 0 }, // 98
        { 2, 8, 3, 50, 1,   9,   0, 0, 0 }, // 99
        { 2, 8, 3, 50, 2,   5, 320, 0, 1 }  // 100
    };

    // The dishes customers order, from their level on, in the world of that level; a main dish with
    // add-ons needs its add-on, an object of GameManager.unlockItemsbyLevel of the gameplay scene
    // ("GamePlay": 0-11 the add-ons AdOn1, AdOn2, AdOn3, AdOn4, AdOn1_1, AdOn2_1, AdOn3_1, AdOn4_1,
    // AdOn1_2, AdOn4_2, AdOn3_2, AdOn2_2, 12 the gol gappy maker; "GamePlay Little Inida": 0-3 the
    // add-ons AdOn1_3, AdOn4_3, AdOn3_3, AdOn2_3, 4 the tandoor).
    static readonly string[] dishes = {
        "A1", "B1", "C1", "D1", "A2", "B2", "A3", "B3",
        "A1_0", "B1_0", "C1_0", "D1_0", "A2_0", "B2_0", "A3_0", "B3_0",
        "A1_2", "B1_2", "C1_2", "D1_2", "A2_2", "B2_2", "A3_2", "B3_2",
        "A1_1", "B1_1", "C1_1", "D1_1", "A2_1", "B2_1", "A3_1", "B3_1" };
    /// <summary>
    /// Parallel to dishes, with the same length: the level from which each dish can be ordered.
    /// That level's row in levels also gives the dish's world.
    /// </summary>
    static readonly int[] dishLevels = {
        1, 1, 1, 1, 3, 4, 5, 7,
        21, 21, 21, 21, 23, 24, 25, 27,
        41, 41, 41, 44, 46, 47, 50, 52,
        81, 81, 81, 81, 86, 87, 90, 92 };
    /// <summary>
    /// Index of the dish's add-on in unlockItemsbyLevel of its scene, or -1 for none. So 4 is
    /// AdOn1_1 for A2_0 in "GamePlay", but the tandoor for D1_2.
    /// </summary>
    static readonly int[] dishItems = {
        -1, -1, -1, -1, 0, 1, 2, 3,
        -1, -1, -1, -1, 4, 5, 6, 7,
        -1, -1, -1, 4, 0, 1, 2, 3,
        -1, -1, -1, 12, 8, 9, 10, 11 };

    /// <summary>
    /// A dish is open from its level on, and only while the current level is in the same world. A2
    /// (level 3, world 0) is open at 15 but not at 21. levelNumber must be 1 to 100.
    /// </summary>
    static bool isOpen(int dish, int levelNumber)
    {
        return dishLevels[dish] <= levelNumber && levels[dishLevels[dish] - 1, 0] == levels[levelNumber - 1, 0];
    }

    /// <summary>
    /// Add-on objects to turn on for a level. Level 4 gives {0, 1} from A2 and B2, level 44 gives
    /// {4}, and level 1 gives an empty array.
    /// </summary>
    public static int[] unlockItemNumbers(int levelNumber)
    {
        List<int> items = new List<int>();
        for (int i = 0; i < dishes.Length; i++)
        {
            if (dishItems[i] >= 0 && isOpen(i, levelNumber))
                items.Add(dishItems[i]);
        }
        return items.ToArray();
    }

    // The order ids of each customer: the dishes new in this level first, then drawn from the open ones,
    // a customer never ordering two of the same kind (A, B, C, D).
    public static List<List<string>> orders(int levelNumber, int subLevelNumber, int customers)
    {
        List<string> open = new List<string>();
        // These are dishes first ordered at exactly this level. A shared level means a shared
        // world, so no world check is needed.
        List<string> fresh = new List<string>();
        for (int i = 0; i < dishes.Length; i++)
        {
            if (isOpen(i, levelNumber))
                open.Add(dishes[i]);
            if (dishLevels[i] == levelNumber)
                fresh.Add(dishes[i]);
        }
        // A fixed seed gives the same orders each time a sub-level is played. Seeds stay distinct
        // only while subLevelNumber is below 10: level 1 sub-level 10 and level 2 sub-level 0 both
        // give 20.
        System.Random draw = new System.Random(levelNumber * 10 + subLevelNumber);
        List<List<string>> list = new List<List<string>>();
        for (int c = 0; c < customers; c++)
        {
            List<string> order = new List<string>();
            // Customer c gets the c-th new dish, so every new dish appears as long as customers
            // are at least as many as new dishes.
            if (c < fresh.Count)
                order.Add(fresh[c]);
            // Order sizes cycle from 1 up to the level's most orders. With 3 and five customers,
            // the sizes are 1, 2, 3, 1, 2.
            while (order.Count < 1 + c % levels[levelNumber - 1, 2])
            {
                // Draws repeat until the letters differ, so the loop ends only if the open dishes
                // hold at least as many kinds as the level's most orders. Every row of levels
                // meets this; level 43 allows 2 and has kinds A, B and C.
                string id = open[draw.Next(open.Count)];
                if (!order.Exists(o => o[0] == id[0]))
                    order.Add(id);
            }
            list.Add(order);
        }
        return list;
    }
}
