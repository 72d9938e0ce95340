// Stands in for the engine's player: loads MainScene, runs the frame loop and turns typed lines
// (one command a line on standard input) into the player's input. No game logic here.
// Settings come from the environment (GAME_DATA_DIR, GAME_LANGUAGE, GAME_SCREEN, GAME_HOST_MAP).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: tap <Component>.<Method> [argument] | key <KeyCode> | steer <value> | wait <seconds> | focus <true|false> | show | quit";

    static void Main()
    {
        Engine.Reset();
        MainScene.Load();
        Frames(0.1f);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && Execute(line)) { }
        PlayerPrefs.Save();
    }

    // One typed line; false when it asks to quit. The tests drive the game through it too.
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1] : null;
        if (words[0] == "quit") return false;
        else if (words[0] == "tap" && arg != null) Tap(arg, words.Length > 2 ? words[2] : null);
        else if (words[0] == "key" && arg != null && Enum.TryParse(arg, true, out KeyCode key)) { Input.PressKey(key); Frame(); }
        else if (words[0] == "steer" && TryFloat(arg, out float v)) Input.SetAxis("Horizontal", v);
        else if (words[0] == "wait" && TryFloat(arg, out float s)) Frames(s);
        else if (words[0] == "focus" && bool.TryParse(arg, out bool f)) { Engine.SendFocus(f); Frame(); }
        else if (words[0] == "show") Show();
        else Console.WriteLine(Usage);
        return true;
    }

    static bool TryFloat(string s, out float v)
    {
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
    }

    // A button's click: the public handler on the first active object that has the component.
    static void Tap(string target, string argument)
    {
        int dot = target.LastIndexOf('.');
        if (dot <= 0) { Console.WriteLine(Usage); return; }
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        Type type = typeof(MainScene).Assembly.GetTypes()
            .FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
        if (type == null) { Console.WriteLine("No component " + typeName + " in the game."); return; }
        int argc = argument == null ? 0 : 1;
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argc);
        if (method == null) { Console.WriteLine(typeName + " has no public " + methodName + " taking " + argc + " argument(s)."); return; }
        Component component = Engine.AllObjects.Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
        if (component == null) { Console.WriteLine("Refused: no active object has " + typeName + "."); return; }
        object[] values = new object[argc];
        if (argc == 1)
        {
            Type p = method.GetParameters()[0].ParameterType;
            if (typeof(UnityEngine.Object).IsAssignableFrom(p)) { Console.WriteLine("Not supported: " + methodName + " takes a " + p.Name + "."); return; }
            try { values[0] = Convert.ChangeType(argument, p, CultureInfo.InvariantCulture); }
            catch (Exception) { Console.WriteLine("Not a " + p.Name + ": " + argument); return; }
        }
        try { method.Invoke(component, values); }
        catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        Frame();
    }

    // One frame. Frames run faster than real time, so after each the player lets the network
    // requests in flight finish (a reply comes within the frame, as on a fast connection).
    static void Frame()
    {
        Engine.Step();
        Engine.WaitForRequests();
    }

    static void Frames(float seconds)
    {
        for (int i = (int)Math.Ceiling(seconds * 60.0 - 1e-4); i > 0; i--) Frame();
    }

    // The active screens (objects carrying a screen script: a name ending in "GUI", or one of the
    // multiplayer screens), then every visible text with its object's path.
    static void Show()
    {
        Type[] screenTypes = typeof(MainScene).Assembly.GetTypes()
            .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)
                && (t.Name.EndsWith("GUI") || t.Name == "MultiPregame" || t.Name == "MultiGameOver")).ToArray();
        var screens = new List<string>();
        foreach (GameObject go in Engine.AllObjects)
        {
            if (!go.activeInHierarchy) continue;
            if (screenTypes.Any(t => go.GetComponent(t) != null)) screens.Add(go.name);
        }
        Console.WriteLine("screens: " + string.Join(", ", screens));
        foreach (GameObject go in Engine.AllObjects)
        {
            if (!go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                Console.WriteLine("  " + PathOf(go.transform) + ": " + text.text);
        }
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
