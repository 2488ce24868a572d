// The host: does the Unity player's part. It loads the first scene of the build list, runs the
// frames and reads typed commands from standard input that stand for the player's taps, keys and
// the physics events (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame advances a fixed thirtieth of a second of real time, so one second given to a
    /// command is 30 frames.
    /// </summary>
    const float FrameTime = 1 / 30f;

    public static void Main()
    {
        // The hooks must be set before the first Load, which calls BuildScene for the scene it
        // loads. Entry 0 of the list is the starting scene.
        Engine.BuildList = Scenes.BuildList;
        Engine.BuildScene = Scenes.Build;
        Engine.Load(Scenes.BuildList[0]);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            // The line splits into at most three words: the command, its first argument and the
            // rest of the line kept whole. So "call TimeManager SetTime 12.5" gives call,
            // TimeManager and "SetTime 12.5".
            string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            if (word[0] == "quit") break;
            // Only errors from reading a command are reported and skipped: a missing word, an
            // unreadable number, or an unknown command, component or method. Any other exception
            // leaves Main.
            try { Run(word); }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("Host: cannot read '" + line.Trim() + "': " + e.Message);
            }
        }
    }

    static void Run(string[] word)
    {
        switch (word[0])
        {
            case "wait":
                Frames(Seconds(word[1]), null);
                break;
            case "key":
                // key <name> <seconds> holds the key for that many frames and reports it as just
                // pressed on the first of them.
                Frames(Seconds(word[2]), word[1]);
                break;
            case "call":
                Component target = Find(word[1]);
                // Only public methods are found. The one argument text is converted for every
                // parameter, so a parameterless method needs no argument, while one with
                // parameters fails with a missing word when the argument is absent.
                string[] methodAndArg = word[2].Split(' ', 2);
                MethodInfo method = target.GetType().GetMethod(methodAndArg[0]);
                if (method == null) throw new ArgumentException("no method " + methodAndArg[0] + " on " + word[1]);
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = parameters.Select(p => Convert.ChangeType(methodAndArg[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                Engine.Call(target, method.Name, args);
                Frame();
                break;
            case "enter":
            case "exit":
                // The other party is the first object with the tag, or a new one of that name and
                // tag. It gets a Collider if it has none, so the receiver sees a collider carrying
                // the named tag.
                GameObject other = GameObject.FindGameObjectWithTag(word[2]) ?? new GameObject(word[2]) { tag = word[2] };
                Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
                Engine.Send(Find(word[1]).gameObject, word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
                Frame();
                break;
            case "hit":
                Engine.Send(Find(word[1]).gameObject, "OnCollisionEnter", new Collision());
                Frame();
                break;
            case "load":
                Engine.Load(word[1]);
                Engine.Step(FrameTime);
                break;
            case "look":
                Look(word.Length > 1 ? string.Join(" ", word.Skip(1)) : "");
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    static int Seconds(string text)
    {
        // Seconds become whole frames, rounded: "1.5" gives 45 frames and "0.01" gives 0, and then
        // nothing runs.
        return (int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) / FrameTime);
    }

    /// <summary>The rest of the frame an event happened in, and the first frame of a scene it loaded.</summary>
    static void Frame()
    {
        // A load requested during the frame raises Engine.Loads. The extra step then gives the new
        // scene its Start and first Update, as after a load command.
        int loads = Engine.Loads;
        Engine.Step(FrameTime);
        if (Engine.Loads != loads) Engine.Step(FrameTime);
    }

    static void Frames(int count, string key)
    {
        for (int i = 0; i < count && !Engine.Quit; i++)
        {
            // The key counts as newly pressed on the first frame only. A null key holds nothing.
            Engine.Hold(key, i == 0);
            Engine.Step(FrameTime);
        }
        // The key is released after the last frame, also when the game quit early.
        Engine.Hold(null, false);
    }

    static Component Find(string type)
    {
        // The search returns the first component, in Engine.Objects order among active objects,
        // whose class name matches exactly. Components on inactive objects are never found.
        Component found = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>())
            .FirstOrDefault(c => c.GetType().Name == type);
        if (found == null) throw new ArgumentException("no active " + type);
        return found;
    }

    static void Look(string filter)
    {
        Console.WriteLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null).ToList()) Show(root.transform, "", filter);
        Console.WriteLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        Console.WriteLine("quality " + QualitySettings.currentLevel);
        // This prints the instance fields declared on RCC_Settings itself, leaving inherited ones
        // out, as name=value pairs read from the shared instance.
        Console.WriteLine("RCC " + string.Join(" ", typeof(RCC_Settings).GetFields().Where(f => !f.IsStatic && f.DeclaringType == typeof(RCC_Settings)).Select(f => f.Name + "=" + f.GetValue(RCC_Settings.instance))));
        // The PlayerPrefs file's lines are printed on one line. With no file only the label is
        // printed, and Trim drops its trailing space.
        Console.WriteLine(("PlayerPrefs " + (File.Exists(PlayerPrefs.FilePath) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.FilePath)) : "")).Trim());
    }

    static void Show(Transform t, string parentPath, string filter)
    {
        // An object deactivated by itself hides its whole subtree.
        if (!t.gameObject.activeSelf) return;
        string path = parentPath + t.gameObject.name;
        var shown = t.gameObject.GetComponents<Component>().Select(c => c.Describe()).Where(d => d != null).ToList();
        shown.AddRange(Engine.GuiTexts(t.gameObject).Select(g => "gui \"" + g + "\""));
        // The position is printed in world terms, but only when the local offset from the parent
        // exceeds 0.001.
        if (t.localPosition.magnitude > 0.001f) shown.Add("position " + t.position);
        // A unit quaternion has w at 1 or -1 only when it does not rotate, so rotation is printed
        // only when there is some.
        if (Math.Abs(t.localRotation.w) < 0.99999f) shown.Add("rotation " + t.eulerAngles);
        string text = path + (shown.Count > 0 ? ": " + string.Join("; ", shown) : "");
        // Each line is filtered alone, and an empty filter matches every line. Children are still
        // visited when their parent's line is filtered out.
        if (text.Contains(filter)) Console.WriteLine(text);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/", filter);
    }
}
