// Stand-in for the Google Play Games sign-in and leaderboard SDK: keeps the signed-in flag and the best score per board.
using System;
using System.Collections.Generic;

public static class GoogleGameCenter
{
    static bool signedIn;

    // Best submitted score of each leaderboard (for tests).
    public static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

    public static void beginSignIn()
    {
        signedIn = true;
        Console.WriteLine("[game center] signed in");
    }

    public static void signOut()
    {
        signedIn = false;
        Console.WriteLine("[game center] signed out");
    }

    public static bool isSignedIn()
    {
        return signedIn;
    }

    public static void SubmitScore(string board, int score)
    {
        if (!scores.TryGetValue(board, out int best) || score > best)
            scores[board] = score;
        Console.WriteLine("[game center] score " + score + " submitted to " + board);
    }

    public static void showLeaderboard(string board)
    {
        scores.TryGetValue(board, out int best);
        Console.WriteLine("[game center] leaderboard " + board + ": best " + best);
    }
}
