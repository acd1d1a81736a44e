// The host's calls (start, tap, wait, key, show, quit): the console and the tests drive the game through them.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Null when Start is given no file; then prefs are neither loaded on Start nor saved on Quit.
    /// </summary>
    static string prefsPath;

    /// <summary>
    /// The steps run in a fixed order: the engine is reset, prefs are loaded if a file is given,
    /// and scenes are registered before the boot scene is loaded. The engine then runs two frame
    /// times, so the boot scene has had its first frames before any command arrives.
    /// </summary>
    public static void Start(string prefsFile)
    {
        EngineHost.Reset();
        prefsPath = prefsFile;
        if (prefsPath != null) PlayerPrefs.LoadFile(prefsPath);
        Scenes.Register();
        EngineHost.LoadScene(Scenes.boot);
        EngineHost.Run(2 * EngineHost.frameTime);
    }

    /// <summary>
    /// Returns the first object in allGameObjects order that is active in the hierarchy and whose
    /// name matches or whose full path ends with "/" plus the argument. A bare name such as
    /// CloseButton hits the first of many, so a longer path like "ShopDialogue/CloseButton" picks
    /// one out. Null entries are skipped.
    /// </summary>
    public static GameObject Find(string nameOrPath)
    {
        return EngineHost.allGameObjects.FirstOrDefault(g => g != null && g.activeInHierarchy && (g.name == nameOrPath || PathOf(g).EndsWith("/" + nameOrPath)));
    }

    /// <summary>
    /// Walks up the parents, prepending each name, so the Pie under PieMaker under Kitchen1 under
    /// Kitchens gives "/Kitchens/Kitchen1/PieMaker/Pie".
    /// </summary>
    static string PathOf(GameObject g)
    {
        string path = g.name;
        for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
        return "/" + path;
    }

    /// <summary>
    /// Fails when nothing is found or when any Graphic on the target has raycastTarget off, as with
    /// the pie and soda glass images. From the target upward, the first interactable enabled Button
    /// is clicked; otherwise the first object with pointer handlers gets down, click and up. One
    /// engine step follows so the result takes effect.
    /// </summary>
    public static bool Tap(string nameOrPath)
    {
        GameObject target = Find(nameOrPath);
        if (target == null || target.GetComponents<Graphic>().Any(g => !g.raycastTarget)) return false;
        // A disabled or non-interactable Button does not stop the walk; pointer handlers on the
        // same object and then the parents are still tried.
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            Button button = t.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
                EngineHost.Step();
                return true;
            }
            // Distinct keeps one entry for a component that implements several of these
            // interfaces; each OfType pass then calls its own method on it once.
            var handlers = t.GetComponents<IPointerDownHandler>().Cast<object>()
                .Concat(t.GetComponents<IPointerClickHandler>()).Concat(t.GetComponents<IPointerUpHandler>()).Distinct().ToList();
            if (handlers.Count > 0)
            {
                foreach (var h in handlers.OfType<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                foreach (var h in handlers.OfType<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData());
                foreach (var h in handlers.OfType<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                EngineHost.Step();
                return true;
            }
        }
        return false;
    }

    public static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    /// <summary>
    /// The name must be a KeyCode member such as Escape; Enum.TryParse is case-sensitive here and
    /// returns false for null or unknown names.
    /// </summary>
    public static bool Key(string name)
    {
        KeyCode key;
        if (!Enum.TryParse(name, out key)) return false;
        Input.PressKey(key);
        EngineHost.Step();
        return true;
    }

    /// <summary>
    /// With no argument, lists every active root object; with a name, only the subtree of the first
    /// match. An unknown or inactive name gives a one-line message instead.
    /// </summary>
    public static string Show(string nameOrPath = null)
    {
        var text = new StringBuilder();
        GameObject root = nameOrPath == null ? null : Find(nameOrPath);
        if (nameOrPath != null && root == null) return "(no active object " + nameOrPath + ")\n";
        var tops = root != null ? new[] { root } : EngineHost.allGameObjects.Where(g => g != null && g.transform.parent == null && g.activeSelf).ToArray();
        foreach (GameObject g in tops) Show(g, 0, text);
        return text.ToString();
    }

    /// <summary>
    /// Each line is two spaces per depth, then the name, any label text in quotes with newlines
    /// flattened, any sprite name in brackets, a fill below 1, and a non-interactable mark.
    /// Example: a Text "Paused" at depth 1 prints as two spaces, PauseText "Paused".
    /// </summary>
    static void Show(GameObject g, int depth, StringBuilder text)
    {
        text.Append(' ', depth * 2).Append(g.name);
        Text label = g.GetComponent<Text>();
        if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) text.Append(" \"").Append(label.text.Replace("\n", " ")).Append('"');
        Image image = g.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null) text.Append(" [").Append(image.sprite.name).Append(']');
        // The fill is shown even when the image is disabled, so a hidden bar at 0 still prints
        // "fill 0.00".
        if (image != null && image.fillAmount < 1f) text.Append(" fill ").Append(image.fillAmount.ToString("0.00"));
        Button button = g.GetComponent<Button>();
        if (button != null && !button.interactable) text.Append(" (not interactable)");
        text.Append('\n');
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GameObject child = g.transform.GetChild(i).gameObject;
            // Inactive children are skipped along with their whole subtrees.
            if (child.activeSelf) Show(child, depth + 1, text);
        }
    }

    public static void Quit()
    {
        EngineHost.Quit();
        if (prefsPath != null) PlayerPrefs.SaveFile(prefsPath);
    }

    /// <summary>
    /// Reads one command per line until input ends or the engine asks to quit. Each trimmed line is
    /// echoed as "&gt; " plus the command before its output.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while ((line = input.ReadLine()) != null && !EngineHost.quitRequested)
        {
            // The line is split only at the first space, so an argument may itself hold spaces;
            // "tap  X" with two spaces still yields X after the trim.
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : null;
            output.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "tap": if (!Tap(arg)) output.WriteLine("(nothing to tap at " + arg + ")"); break;
                case "wait":
                    float seconds;
                    // The invariant culture makes "1.5" mean one and a half seconds on any
                    // machine; a missing argument fails TryParse and prints the hint.
                    if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
                    else output.WriteLine("(wait takes seconds, not " + arg + ")");
                    break;
                case "key": if (!Key(arg)) output.WriteLine("(no key " + arg + ")"); break;
                case "show": output.Write(Show(arg)); break;
                // Returns straight away so Quit is not called a second time after the loop.
                case "quit": Quit(); return;
                case "": break;
                default: output.WriteLine("commands: tap NAME, wait SECONDS, key NAME, show [NAME], quit"); break;
            }
        }
        // Reached at end of input or when the engine has requested quitting, so prefs are saved
        // then too.
        Quit();
    }
}
