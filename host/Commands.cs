/*
 * Turns one text command line into actions on the scene and returns any text it prints. Run drops
 * a trailing '#' comment and splits the line into a command word and the rest. Exec checks the
 * arguments and either drives a UI component found by object name or sends input and frames to
 * Engine. Bad input raises CommandError, which Run turns into a single "error: ..." line. Show and
 * Walk print every active object as text, one line per component that the format knows.
 */
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    /// <summary>Runs one typed command line against the engine stand-in; returns what it prints.</summary>
    public static class Commands
    {
        /// <summary>
        /// Run catches only this exception, so its message becomes the error line; any other
        /// exception goes out to the caller.
        /// </summary>
        class CommandError : System.Exception { public CommandError(string m) : base(m) { } }

        /// <summary>
        /// Example: "click Play  # start" gives cmd "click" and rest "Play". An empty or
        /// comment-only line returns "" before Exec or FlushLoad runs.
        /// </summary>
        public static string Run(string line)
        {
            int hash = line.IndexOf('#');
            // Everything from the first '#' is cut off, so no command can carry a '#' character,
            // not even inside typed text.
            if (hash >= 0) line = line.Substring(0, hash);
            line = line.Trim();
            if (line.Length == 0) return "";
            int sp = line.IndexOf(' ');
            // cmd is the text up to the first space. rest is the trimmed remainder, with its inner
            // spaces kept, so object names may contain spaces.
            string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            string output;
            try { output = Exec(cmd, rest); }
            catch (CommandError e) { return "error: " + e.Message + "\n"; }
            // Application.LoadLevel in the stubs only records Engine.pendingLoad. This call is
            // reached only when Exec did not throw; an error line returns before it.
            Engine.FlushLoad();
            return output;
        }

        static string Exec(string cmd, string rest)
        {
            // a holds the space-separated tokens with empty ones dropped. Commands use it for
            // argument counts and numbers, but take names from rest or rejoin tokens with single
            // spaces.
            string[] a = rest.Length == 0 ? new string[0] : rest.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            switch (cmd)
            {
                case "click":
                    // The whole rest is the button's name. With no name, Obj fails with "no active
                    // object ".
                    Need<Button>(rest, "Button").onClick.Invoke();
                    return "";
                case "type":
                    {
                        if (a.Length == 0) throw new CommandError("usage: type NAME TEXT");
                        int sp = rest.IndexOf(' ');
                        // The text is everything after the first space of the trimmed rest, inner
                        // spaces included. "type Name" alone sets the field to "", and a field
                        // whose name has a space cannot be targeted.
                        Need<InputField>(a[0], "InputField").text = sp < 0 ? "" : rest.Substring(sp + 1);
                        return "";
                    }
                case "set":
                    {
                        if (a.Length < 2) throw new CommandError("usage: set NAME VALUE");
                        float v = Num(a[a.Length - 1]);
                        // The last token is the value and all tokens before it form the name. For
                        // example, "set Music Volume 0.5" targets "Music Volume" with 0.5.
                        Need<Scrollbar>(string.Join(" ", a, 0, a.Length - 1), "Scrollbar").value = v;
                        return "";
                    }
                case "press":
                    {
                        if (a.Length < 2) throw new CommandError("usage: press X Y [NAME]");
                        var p = new Vector2(Num(a[0]), Num(a[1]));
                        // Any tokens after X and Y form an object name, which must resolve or the
                        // command fails. With no name, Engine.Press gets null.
                        GameObject ui = a.Length > 2 ? Obj(string.Join(" ", a, 2, a.Length - 2)) : null;
                        Engine.Press(p, ui);
                        return "";
                    }
                case "drag":
                    if (a.Length != 2) throw new CommandError("usage: drag X Y");
                    Engine.Drag(new Vector2(Num(a[0]), Num(a[1])));
                    return "";
                case "release":
                    Engine.Release();
                    return "";
                case "wait":
                    {
                        if (a.Length != 1) throw new CommandError("usage: wait SECONDS");
                        float s = Num(a[0]);
                        if (s < 0) throw new CommandError("bad number " + a[0]);
                        // Seconds become frames at 60 per second, rounded. For example, 0.5 gives
                        // 30 frames and 0.004 gives 0. A value of zero runs no frames.
                        int frames = (int)System.Math.Round(s * 60.0);
                        for (int i = 0; i < frames; i++) Engine.Frame();
                        return "";
                    }
                case "seed":
                    // There must be exactly one token and it must be an integer. The error message
                    // shows the whole rest.
                    if (a.Length != 1 || !int.TryParse(a[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int seed))
                        throw new CommandError("bad number " + rest);
                    UnityEngine.Random.InitState(seed);
                    return "";
                case "show":
                    return Show();
            }
            throw new CommandError("unknown command " + cmd);
        }

        static float Num(string s)
        {
            // Parsing uses invariant culture, so "1.5" and "2e-1" work and "1,5" fails. NaN and
            // infinities parse but are rejected here as well.
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) && !float.IsNaN(v) && !float.IsInfinity(v)) return v;
            throw new CommandError("bad number " + s);
        }

        static GameObject Obj(string name)
        {
            // An empty name fails without a lookup. A name that is not found fails with the same
            // "no active object" message.
            GameObject g = name.Length == 0 ? null : GameObject.Find(name);
            if (g == null) throw new CommandError("no active object " + name);
            return g;
        }

        static T Need<T>(string name, string kind) where T : class
        {
            // Obj throws first when the object is missing. A found object without a T component
            // gives "NAME is not a KIND".
            T c = Obj(name).GetComponent<T>();
            if (c == null) throw new CommandError(name + " is not a " + kind);
            return c;
        }

        /// <summary>
        /// Prints two decimals in invariant culture. For example, 0.5 prints as "0.50" and -6 as
        /// "-6.00".
        /// </summary>
        static string F(float f) => f.ToString("0.00", CultureInfo.InvariantCulture);

        /// <summary>The screen as text: the scene name, then one line per component of each active object.</summary>
        public static string Show()
        {
            var sb = new StringBuilder("scene " + Engine.SceneName + "\n");
            // Each root from Engine.Roots is walked depth-first, in child order.
            foreach (GameObject g in Engine.Roots()) Walk(g, null, sb);
            return sb.ToString();
        }

        static void Walk(GameObject g, string path, StringBuilder sb)
        {
            // An inactive object prints nothing, and neither does anything below it.
            if (!g.activeInHierarchy) return;
            // path joins names from the root with '/', for example "Player/Plane0". Only Sprite
            // lines use it; the other kinds print the bare name.
            path = path == null ? g.name : path + "/" + g.name;
            string n = g.name;
            // An object with several known components prints one line per component, always in
            // this order: Button, Text, Input, Scrollbar, Image, Sprite, Audio.
            if (g.GetComponent<Button>() != null) sb.Append("Button " + n + "\n");
            if (g.GetComponent<Text>() is Text t) sb.Append("Text " + n + ": " + t.text + "\n");
            if (g.GetComponent<InputField>() is InputField i) sb.Append("Input " + n + ": " + i.text + "\n");
            if (g.GetComponent<Scrollbar>() is Scrollbar s) sb.Append("Scrollbar " + n + ": " + F(s.value) + "\n");
            if (g.GetComponent<Image>() is Image im)
                sb.Append("Image " + n + ": " + (im.sprite != null ? im.sprite.name : "none") + " xScale=" + F(g.transform.localScale.x) + "\n");
            if (g.GetComponent<SpriteRenderer>() != null)
                sb.Append("Sprite " + path + ": " + F(g.transform.position.x) + "," + F(g.transform.position.y) + "\n");
            if (g.GetComponent<AudioSource>() is AudioSource au)
                sb.Append("Audio " + n + ": " + (au.clip != null ? au.clip.name : "none") + " volume=" + F(au.volume) + " mute=" + au.mute + " playing=" + au.isPlaying + "\n");
            for (int c = 0; c < g.transform.childCount; c++) Walk(g.transform.GetChild(c).gameObject, path, sb);
        }
    }
}
