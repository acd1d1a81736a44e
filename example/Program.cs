// The start: does Unity's part (scenes, frame loop, touches) for the game and reads host commands.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start("playerprefs.txt");
        Host.Run(Console.In, Console.Out);
    }
}
