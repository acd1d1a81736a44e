// Stand-in for UnityEngine's Application, AsyncOperation and Handheld: scene loads go through EngineHost; URLs, movies and the activity indicator are printed.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string productName
        {
            get { return "Kitchen Game"; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            EngineHost.quitRequested = true;
        }

        // Loads at the start of the next Step().
        public static void LoadLevel(string name)
        {
            EngineHost.pendingLoad = name;
        }

        // Progresses over three frames, then loads at the start of the fourth.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            EngineHost.pendingAsync = new AsyncOperation(name);
            return EngineHost.pendingAsync;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal readonly string scene;
        internal int frames;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public bool isDone { get; internal set; }

        public float progress { get; internal set; }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public enum AndroidActivityIndicatorStyle
    {
        Small
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;

        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("Movie: " + path + " (" + controlMode + ")");
        }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
        {
            style = value;
        }

        public static void StartActivityIndicator()
        {
            Console.WriteLine("Activity indicator: " + style);
        }
    }
}
