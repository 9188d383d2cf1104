// Unity's part: the typed commands (wait, click, call, tap, key, pause, resume, show, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one typed command per line against the engine. Run splits the line on spaces and dispatches
/// on the first word. Find resolves object paths for click and call, and Call invokes a public
/// behaviour method after converting its string arguments to the parameter types. Show writes the
/// active scene and what the canvases hold. Failures are written as error lines, so the reader
/// keeps going.
/// </summary>
public static class Commands
{
    public static void Run(string line, TextWriter output)
    {
        // Repeated spaces collapse and a blank line does nothing. click joins the remaining words
        // back with single spaces, so names like Main Camera stay whole.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                // Numbers parse with the invariant culture, so wait 0.5 means half a second under
                // any system locale.
                case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(string.Join(" ", words.Skip(1))); break;
                case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
                case "tap":
                    Input.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    // The input is followed by one Engine frame before the next command.
                    Engine.Frame();
                    break;
                case "key":
                    Input.Press(Enum.Parse<KeyCode>(words[1], true));
                    Engine.Frame();
                    break;
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                case "show": output.Write(Show()); break;
                case "quit": Engine.QuitRequested = true; break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception ex) when (!(ex is TargetInvocationException))
        {
            // Other exceptions, such as a missing word, a bad number or an unknown object, are
            // reported and the next line is read. A TargetInvocationException is not caught here.
            output.WriteLine("error: " + ex.Message);
        }
    }

    /// <summary>The active object at that hierarchy path (or ending in it), or the only active object of that name; PATH#N: the Nth of several.</summary>
    public static GameObject Find(string path)
    {
        // A # suffix after the first character picks the Nth match: Button#2 gives n = 2 and the
        // path Button. With no #, or a # at index 0, n stays 0.
        int at = path.LastIndexOf('#'), n = at > 0 ? int.Parse(path.Substring(at + 1)) : 0;
        if (n > 0) path = path.Substring(0, at);
        // Prefixing both sides with / makes a match end on a whole name: Button matches
        // Canvas/Button but not Canvas/PauseButton. A leading / in the query is dropped.
        var found = GameObject.FindObjectsOfType<Transform>()
            .Where(t => ("/" + PathOf(t)).EndsWith("/" + path.TrimStart('/'))).Select(t => t.gameObject).ToList();
        if (found.Count == 0) throw new ArgumentException("no active object " + path);
        // n counts from 1, and asking past the last match throws.
        if (n > 0) return n <= found.Count ? found[n - 1] : throw new ArgumentException("no active object " + path + "#" + n);
        if (found.Count > 1) throw new ArgumentException("more than one active object " + path);
        return found[0];
    }

    public static void Click(string path)
    {
        Button b = Find(path).GetComponent<Button>() ?? throw new ArgumentException(path + " has no Button");
        b.onClick.Invoke();
    }

    /// <summary>Calls a public method of a behaviour on that object, as a UI event set in the editor would.</summary>
    public static object Call(string path, string method, params string[] args)
    {
        GameObject g = Find(path);
        foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
        {
            // Behaviours are searched in order, and the first public instance method with that
            // name and argument count wins.
            MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            object[] values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            try { return m.Invoke(b, values); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }
        throw new ArgumentException(path + " has no public " + method + " taking " + args.Length + " arguments");
    }

    /// <summary>
    /// Enums parse ignoring case and strings pass unchanged. Anything else goes through ChangeType
    /// with the invariant culture, so "1" becomes int 1 and "0.5" a float.
    /// </summary>
    static object Convert(string value, Type type) =>
        type.IsEnum ? Enum.Parse(type, value, true)
        : type == typeof(string) ? value
        : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

    /// <summary>
    /// Builds the path from the root down, for example Canvas/PlayUI/PauseButton.
    /// </summary>
    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    /// <summary>The active scene's name, then each active object under a canvas with its Text, Image colour and fill, or Slider value.</summary>
    public static string Show()
    {
        var s = new StringBuilder("scene " + Engine.ActiveScene + "\n");
        foreach (Canvas c in GameObject.FindObjectsOfType<Canvas>().ToList())
            foreach (Transform t in c.GetComponentsInChildren<Transform>())
            {
                s.Append(PathOf(t));
                if (t.GetComponent<Text>() is Text text) s.Append(" text \"" + text.text + "\"");
                // Images are listed only while enabled, with colour and fill rounded to two
                // decimals.
                if (t.GetComponent<Image>() is Image i && i.enabled)
                    s.Append(FormattableString.Invariant($" image ({i.color.r:0.00}, {i.color.g:0.00}, {i.color.b:0.00}, {i.color.a:0.00}) fill {i.fillAmount:0.00}"));
                if (t.GetComponent<Slider>() is Slider sl) s.Append(FormattableString.Invariant($" slider {sl.value:0.00}"));
                s.Append('\n');
            }
        return s.ToString();
    }
}
