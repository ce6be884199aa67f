// The start: does the engine's part for the game's scripts. It loads the level named on the
// command line (built by Scenes.cs), runs 60 frames a second and reads commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    const float Frame = 1f / 60f;

    public static void Main(string[] args)
    {
        string level = "menu";
        string prefs = "playerprefs.txt";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
            else if (args[i] == "--prefs") prefs = args[++i];
            else level = args[i];
        }
        PlayerPrefs.Path = prefs;
        Scenes.Register();
        Host.LoadLevel(Scenes.LevelIndex(level));
        Host.RunFrame(Frame);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            if (w[0] == "quit") break;
            try { Command(w); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        PlayerPrefs.Save();
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Run(float seconds)
    {
        for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Host.RunFrame(Frame);
    }

    static void Command(string[] w)
    {
        string rest = string.Join(" ", w.Skip(1));
        switch (w[0])
        {
            case "wait": Run(Num(w[1])); break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
                Input.SetKey(key, true); Host.RunFrame(Frame);
                Input.SetKey(key, false); Host.RunFrame(Frame);
                break;
            case "button":
                Input.SetButton(rest, true); Host.RunFrame(Frame);
                Input.SetButton(rest, false); Host.RunFrame(Frame);
                break;
            case "hold":
                // "hold mouse SECONDS" holds the left button, "hold NAME SECONDS" a virtual button;
                // without SECONDS it stays held until "hold NAME 0".
                float secs;
                bool timed = float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out secs);
                string held = string.Join(" ", w.Skip(1).Take(w.Length - (timed ? 2 : 1)));
                if (held == "mouse") Input.SetMouseButton(0, true); else Input.SetButton(held, true);
                if (!timed) break;
                Run(secs);
                if (held == "mouse") Input.SetMouseButton(0, false); else Input.SetButton(held, false);
                Host.RunFrame(Frame);
                break;
            case "axis":
                // Without SECONDS the axis stays held until the next "axis NAME 0"; NAME may hold a space ("Mouse X").
                int numbers = float.TryParse(w[w.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 2 : 1;
                string axis = string.Join(" ", w.Skip(1).Take(w.Length - 1 - numbers));
                Input.SetAxis(axis, Num(w[w.Length - numbers]));
                if (numbers < 2) break;
                Run(Num(w[w.Length - 1]));
                Input.SetAxis(axis, 0); Host.RunFrame(Frame);
                break;
            case "click": Scenes.Click(Find(rest)); break;
            case "drag": Scenes.Drag(Find(w[1]), Num(w[2])); break;
            case "send":
                GameObject target = Find(w[1]);
                string arg = string.Join(" ", w.Skip(3));
                if (arg.Contains('|'))
                {
                    // Several text arguments, split by '|': "send _Manager ToggleWindowPanel |ItemDetails Smith||".
                    string[] args = arg.Split('|');
                    Component c = target.GetComponentsInChildren<Component>().First(k => k.gameObject == target && k.GetType().GetMethod(w[2]) != null);
                    c.GetType().GetMethod(w[2]).Invoke(c, args);
                }
                else if (w.Length > 3) target.SendMessage(w[2], Arg(arg));
                else target.SendMessage(w[2]);
                Host.RunFrame(Frame);
                break;
            case "call":
                // A static function of the game, as its developer console would call it; the last
                // argument takes the rest of the line: "call UIFunctions DoStatusBarWarning Low water".
                System.Reflection.MethodInfo f = typeof(Player).Assembly.GetType(w[1]).GetMethod(w[2]);
                System.Reflection.ParameterInfo[] ps = f.GetParameters();
                f.Invoke(null, ps.Select((p, i) => Convert.ChangeType(i < ps.Length - 1 ? w[3 + i] : string.Join(" ", w.Skip(3 + i)), p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                Host.RunFrame(Frame);
                break;
            case "show": Console.Write(Scenes.Show()); break;
            case "prefs": Console.WriteLine(rest + " = " + Scenes.Pref(rest)); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    static object Arg(string s)
    {
        int i;
        if (int.TryParse(s, out i)) return i;
        return s;
    }

    static GameObject Find(string name)
    {
        // The manager's windows and panels are copies of prefabs, named "<prefab>(Clone)".
        GameObject o = GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
        if (o == null) throw new Exception("no active object named " + name);
        return o;
    }
}
