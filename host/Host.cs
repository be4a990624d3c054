// The headless start: the scenes the engine would load, built in code, and the frame loop with typed
// commands. This file is the loop: it starts a scene and runs one typed command at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>True once the game has quit (the quit command, end of input, or the game's own quit).</summary>
    public static bool Stopped { get; private set; }

    /// <summary>Resets the engine and builds the first scene ("Splash", or "Editor" on that stage, run
    /// as in the Unity editor).</summary>
    public static void Start(string scene, int editorStage = 1)
    {
        Engine.Reset();
        Stopped = false;
        Application.isEditor = scene == "Editor";
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.SetActiveName(scene);
        Scenes.Start(scene, editorStage);
    }

    /// <summary>Runs one command line and returns what it printed (one line per entry, may be empty).</summary>
    public static string Execute(string commandLine)
    {
        var output = new StringBuilder();
        List<string> words = Split(commandLine);
        if (words.Count == 0 || Stopped) return "";
        string command = words[0];
        words.RemoveAt(0);
        switch (command)
        {
            case "call": Call(words, output); break;
            case "drag": Drag(words, output); break;
            case "key": Key(words, output); break;
            case "wait": Wait(words, output); break;
            case "screen": Screen(output); break;
            case "pause": Engine.Pause(true); break;
            case "resume": Resume(); break;
            case "quit": Quit(); break;
            default: output.AppendLine("error: unknown command '" + command + "'"); break;
        }
        if (Engine.QuitRequested && !Stopped) Quit();
        return output.ToString();
    }

    /// <summary>The app is closed: OnApplicationQuit, and the PlayerPrefs are saved.</summary>
    public static void Quit()
    {
        if (Stopped) return;
        Stopped = true;
        Engine.Quit();
    }

    // call <Type>[#n].<Method> [args] — a tap on a button wired to that method of the (n-th) active component.
    static void Call(List<string> words, StringBuilder output)
    {
        if (words.Count == 0 || words[0].LastIndexOf('.') <= 0)
        {
            output.AppendLine("error: call <Type>.<Method> [args]");
            return;
        }
        string target = words[0].Substring(0, words[0].LastIndexOf('.'));
        string methodName = words[0].Substring(words[0].LastIndexOf('.') + 1);
        List<string> args = words.GetRange(1, words.Count - 1);

        int nth = 0;
        if (target.Contains("#"))
        {
            if (!int.TryParse(target.Substring(target.IndexOf('#') + 1), out nth) || nth < 0)
            {
                output.AppendLine("error: '" + target + "' is not <Type>#<number>");
                return;
            }
            target = target.Substring(0, target.IndexOf('#'));
        }
        Type type = FindType(target);
        if (type == null)
        {
            output.AppendLine("error: no type " + target);
            return;
        }
        List<Component> active = ActiveComponents(type);
        if (nth >= active.Count)
        {
            output.AppendLine("error: no active " + target + (nth > 0 ? " #" + nth : ""));
            return;
        }
        Component component = active[nth];

        foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (m.Name != methodName || args.Count > ps.Length) continue;
            if (args.Count < ps.Length && !ps[args.Count].IsOptional) continue;
            var values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i >= args.Count)
                {
                    values[i] = ps[i].DefaultValue;
                    continue;
                }
                if (!Convert(args[i], ps[i].ParameterType, out values[i]))
                {
                    output.AppendLine("error: cannot read '" + args[i] + "' as " + ps[i].ParameterType.Name);
                    return;
                }
            }
            object result;
            try { result = m.Invoke(component, values); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            // A button's handler may be a coroutine; the button starts it.
            if (result is System.Collections.IEnumerator routine && component is MonoBehaviour mb)
                mb.StartCoroutine(routine);
            return;
        }
        output.AppendLine("error: " + type.Name + " has no public method " + methodName + " taking " + args.Count + " argument(s)");
    }

    // drag <GameObjectName> <dx> <dy> — a touch drag on that object, as NGUI's UICamera sends it.
    static void Drag(List<string> words, StringBuilder output)
    {
        float dx, dy;
        if (words.Count != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
            || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
        {
            output.AppendLine("error: drag <GameObjectName> <dx> <dy>");
            return;
        }
        GameObject go = GameObject.Find(words[0]);
        if (go == null)
        {
            output.AppendLine("error: no active object " + words[0]);
            return;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnDrag", new Vector2(dx, dy), SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    // key <KeyCode> — down during the next frame the loop runs.
    static void Key(List<string> words, StringBuilder output)
    {
        KeyCode key;
        if (words.Count != 1 || !Enum.TryParse(words[0], true, out key))
        {
            output.AppendLine("error: key <KeyCode>");
            return;
        }
        Engine.KeyDown(key);
    }

    // wait <seconds> — runs the loop for that much game time.
    static void Wait(List<string> words, StringBuilder output)
    {
        float seconds;
        if (words.Count != 1 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
        {
            output.AppendLine("error: wait <seconds>");
            return;
        }
        Engine.Run(seconds);
    }

    // resume — the app comes back: OnApplicationPause(false), then the activity's onResume message.
    static void Resume()
    {
        Engine.Pause(false);
        GameObject bridge = GameObject.Find(Scenes.NativeBridgeName);
        if (bridge != null) bridge.SendMessage("onResume", "", SendMessageOptions.DontRequireReceiver);
    }

    // screen — what a player sees: the state, the popups open, the labels, and the board in a match.
    static void Screen(StringBuilder output)
    {
        output.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        GameManager gm = GameManager.Instance;
        bool playing = gm != null && gm.m_CrruntUI != null;
        if (playing)
        {
            output.AppendLine("state: " + gm.GetGameState());
            Popup_Manager popups = Popup_Manager.INSTANCE;
            var open = new List<string>();
            if (popups != null)
                foreach (int index in popups.popup_stack)
                    open.Add(index + " " + Scenes.PopupName(index));
            output.AppendLine("popups: " + (open.Count > 0 ? string.Join(", ", open) : "none"));
        }

        foreach (var root in Engine.RootObjects)
        {
            foreach (var label in root.GetComponentsInChildren<UILabel>())
                if (label.enabled && label.text.Length > 0) output.AppendLine(PathOf(label.transform) + ": " + label.text);
            foreach (var text in root.GetComponentsInChildren<UnityEngine.UI.Text>())
                if (text.enabled && text.text.Length > 0) output.AppendLine(PathOf(text.transform) + ": " + text.text);
        }

        if (playing && (gm.GetGameState() == GAMESTATE.ThreeMatch || gm.GetGameState() == GAMESTATE.PVP) && MatchManager.Instance != null)
        {
            output.AppendLine("board:");
            for (int y = 0; y < 9; y++)
            {
                var row = new StringBuilder();
                for (int x = 0; x < 9; x++) row.Append(Cell(MatchManager.Instance.GetBoard(x, y)));
                output.AppendLine(row.ToString());
            }
        }
    }

    /// <summary>The initial of the item's colour, '.' for an empty cell.</summary>
    static char Cell(Board board)
    {
        if (board == null || board.m_Item == null) return '.';
        string color = board.m_Item.m_Color.ToString();
        return color.Length == 0 || color == "None" ? '.' : color[0];
    }

    static string PathOf(Transform t)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null; p = p.parent) path = p.name + "/" + path;
        return path;
    }

    /// <summary>The active and enabled components of that type, in the order screen lists the scene.</summary>
    static List<Component> ActiveComponents(Type type)
    {
        var list = new List<Component>();
        foreach (var root in Engine.RootObjects)
            foreach (var c in root.GetComponentsInChildren(type))
                if (!(c is Behaviour b) || b.enabled) list.Add(c);
        return list;
    }

    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

    static Type FindType(string name)
    {
        if (types.Count == 0)
            foreach (var t in typeof(Host).Assembly.GetTypes())
            {
                if (!typeof(Component).IsAssignableFrom(t)) continue;
                types[t.FullName] = t;
                if (!types.ContainsKey(t.Name)) types[t.Name] = t;
            }
        Type found;
        return types.TryGetValue(name, out found) ? found : null;
    }

    /// <summary>A typed argument: numbers, bools, enum names or values, strings, or an active object by name.</summary>
    static bool Convert(string text, Type type, out object value)
    {
        value = null;
        try
        {
            if (type == typeof(string)) value = text;
            else if (type.IsEnum) value = Enum.Parse(type, text, true);
            else if (type == typeof(GameObject)) value = GameObject.Find(text);
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = GameObject.Find(text);
                value = go != null ? go.GetComponent(type) : null;
            }
            else value = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        catch (Exception) { return false; }
        return value != null;
    }

    /// <summary>Words split on spaces; "double quotes" keep a word with spaces.</summary>
    static List<string> Split(string line)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line ?? "")
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(ch); any = true; }
        }
        if (any) words.Add(word.ToString());
        return words;
    }
}
