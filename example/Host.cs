// The host: it does the engine's part for the game's scripts (it is not the engine). It builds each
// scene's objects in code (Scenes.cs), starts at the Splash scene and runs frames from commands
// read on standard input, 30 frames a second.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Resets the static prefs, clock, input, screen and quit flag that the stubs keep, so each run
    /// starts alike, then loads Splash.
    /// </summary>
    public static void Start()
    {
        PlayerPrefs.values.Clear();
        Time.time = 0;
        Time.timeScale = 1;
        Input.touches = new Touch[0];
        Input.keys.Clear();
        Screen.width = 1280;
        Screen.height = 720;
        Engine.quit = false;
        // 25 names in build order, so Application.loadedLevel is 4 in Level1 and 24 in GameOver.
        Application.levels = new[] { "Splash", "MainMenu", "Select", "Level Selection" }
            .Concat(Enumerable.Range(1, 20).Select(n => "Level" + n)).Append("GameOver").ToArray();
        // Set before the load, which calls Build to make the scene.
        Engine.Build = Scenes.Build;
        Engine.Load("Splash");
    }

    /// <summary>
    /// Each frame is 1/30 s, which Engine.Frame scales by Time.timeScale.
    /// </summary>
    public static void Frame() => Engine.Frame(1 / 30f);

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    public static void Run(string line)
    {
        // The rest is rejoined with single spaces, so names such as Main Camera stay whole; a
        // blank line does nothing.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "load": Engine.Load(rest); break;
            case "wait":
                // Rounded to whole frames: wait 0.5 runs 15, wait 0.01 none; it stops early once
                // quit is set.
                for (int n = (int)Math.Round(float.Parse(rest) * 30); n > 0 && !Engine.quit; n--) Frame();
                break;
            case "click":
                var target = Active(rest);
                var box = target.GetComponent<BoxCollider>();
                // Aims at the collider's center, else the object's origin, as the main camera sees
                // it; down and then up each last one frame.
                Input.mousePosition = Camera.main.WorldToScreenPoint(box ? target.transform.TransformPoint(box.center) : target.transform.position);
                Input.mouseDown[0] = true;
                Frame();
                Input.mouseDown[0] = false;
                Input.mouseUp[0] = true;
                Frame();
                Input.mouseUp[0] = false;
                break;
            case "key":
                // Held for one frame; a name that is no KeyCode throws ArgumentException.
                Input.keys.Add(Enum.Parse<KeyCode>(rest));
                Frame();
                Input.keys.Clear();
                break;
            case "button":
                // The first active behaviour with a public method of that name, which is then
                // called with no arguments.
                var owner = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
                    .OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(rest) != null)
                    ?? throw new ArgumentException("no active behaviour has " + rest);
                owner.GetType().GetMethod(rest).Invoke(owner, null);
                break;
            case "drag": Drag(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])); break;
            case "tree":
                Engine.Log($"{Application.loadedLevelName} time {Time.time:0.00} timeScale {Time.timeScale}");
                // Without a name every root is printed; with one, that object's subtree.
                foreach (var g in rest == "" ? Engine.objects.Where(g => g.transform.parent is null).ToList() : new() { Find(rest) }) Tree(g, "");
                break;
            case "get":
                // Words between the command and the last two form the object name: get Main Camera
                // Camera orthographic reads orthographic on Main Camera's Camera; a member that is
                // neither field nor property prints nothing after =.
                var holder = Find(string.Join(" ", words.Skip(1).SkipLast(2)));
                var component = holder.GetComponents<Component>().First(c => c.GetType().Name == words[^2]);
                var type = component.GetType();
                var value = type.GetField(words[^1])?.GetValue(component) ?? type.GetProperty(words[^1])?.GetValue(component);
                Engine.Log($"{holder.name}.{words[^2]}.{words[^1]} = {value}");
                break;
            case "prefs":
                foreach (var p in PlayerPrefs.values) Engine.Log($"{p.Key} = {p.Value}");
                break;
            case "quit": Engine.quit = true; break;
            default: Engine.Log("unknown command: " + line); break;
        }
    }

    /// <summary>
    /// Active objects sort first (false before true), so they win over inactive ones of the same
    /// name, which, unlike with Active, are still found.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name)
        ?? throw new ArgumentException("no object " + name);

    static void Tree(GameObject g, string indent)
    {
        // activeSelf is the object's own flag, so a child of a hidden parent can still read
        // active.
        var line = $"{indent}{g.name} {(g.activeSelf ? "active" : "inactive")}";
        var text = g.GetComponent<UnityEngine.UI.Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
        if (text != null) line += $" text \"{text}\"";
        if (g.GetComponent<SpriteRenderer>() is SpriteRenderer s) line += $" alpha {s.color.a:0.0}";
        if (g.GetComponent<Animation>()?.playing is string clip) line += " playing " + clip;
        Engine.Log(line);
        for (int i = 0; i < g.transform.childCount; i++) Tree(g.transform.GetChild(i).gameObject, indent + "  ");
    }

    // A finger down on the active touch control, moved evenly over the given time, then lifted.
    static void Drag(float dx, float dy, float seconds)
    {
        var pad = Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<CNAbstractController>())
            .FirstOrDefault(c => c && c.enabled) ?? throw new ArgumentException("no active touch control");
        Vector3 start = pad.ParentCamera.WorldToScreenPoint(pad.transform.position);
        int frames = Math.Max(1, (int)Math.Round(seconds * 30));
        // frames + 2 touches: Began at the start, Moved at share k/frames, Ended at the full
        // offset; drag 100 0 0.5 is 15 frames and 20 pixels along at k = 3.
        for (int k = 0; k <= frames + 1; k++)
        {
            var phase = k == 0 ? TouchPhase.Began : k > frames ? TouchPhase.Ended : TouchPhase.Moved;
            float share = Math.Min(k, frames) / (float)frames;
            Input.touches = new[] { new Touch { fingerId = 1, phase = phase, position = start + new Vector3(dx * share, dy * share, 0) } };
            Frame();
        }
        Input.touches = new Touch[0];
    }

    static string last;
    static int repeats;

    // Prints log lines, folding a line repeated on consecutive frames into one with its count.
    static void Print(string line)
    {
        // Only the held line is compared: A, A, B prints A (x2), then B.
        if (line == last) { repeats++; return; }
        Flush();
        last = line;
        repeats = 1;
    }

    static void Flush()
    {
        if (last != null) Console.WriteLine(repeats > 1 ? $"{last} (x{repeats})" : last);
        last = null;
    }

    public static void Main()
    {
        Engine.Log = Print;
        Start();
        // Flushing after each command keeps folding within one command's output.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; Flush())
        {
            // Only these three exception types become an error line and let the run go on.
            try { Run(line); }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException) { Engine.Log("error: " + e.Message); }
        }
        Flush();
    }
}
