using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Turns typed commands into taps, shots and collisions, plays a frame after each and prints the
/// screen. The scene builders in Scenes set the scene's script, its screen and its special taps.
/// </summary>
public static class Game
{
    public static MonoBehaviour Script;
    public static Func<string> Screen;
    public static Dictionary<string, Action> Taps = new Dictionary<string, Action>();

    public static void Run(TextReader input, TextWriter output)
    {
        Engine.Out = output;
        Scenes.Register();
        Engine.Reset();
        Engine.Load("MainMenu");
        Engine.Frame();
        output.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = input.ReadLine()) != null)
        {
            var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
            if (words.Length == 0) continue;
            output.WriteLine("> " + line);
            float seconds = 0;
            bool wait = words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
            int frames = wait ? Math.Max(1, (int)(seconds / Engine.Step)) : 1;
            if (!wait && !Command(words)) output.WriteLine("not here: " + line);
            bool loaded = false;
            for (int i = 0; i < frames && !Engine.Quit; i++) loaded = Engine.Frame();
            // A scene loaded at the end of the frame shows after its own first frame.
            if (loaded && !Engine.Quit) Engine.Frame();
            if (!Engine.Quit) output.WriteLine(Screen());
        }
    }

    static bool Command(string[] words)
    {
        if (words[0] == "shoot") return Shoot(words.Length > 1 ? words[1] : null);
        if ((words[0] == "enter" || words[0] == "hit") && words.Length > 2)
        {
            var target = InLevel(words[1]);
            if (target == null) return false;
            var body = new GameObject(words[2]) { tag = words.Length > 3 ? words[3] : "Untagged" };
            var collider = body.AddComponent<Collider>();
            if (words[0] == "enter") Engine.SendMessage(target, "OnTriggerEnter", collider);
            else Engine.SendMessage(target, "OnCollisionEnter", new Collision { gameObject = body });
            return true;
        }
        if (Taps.TryGetValue(words[0], out var tap)) { tap(); return true; }
        var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        if (Script == null || Script.GetType().GetMethod(words[0], flags, Type.EmptyTypes) == null) return false;
        Engine.Send(Script, words[0]);
        return true;
    }

    /// <summary>One shot: it takes a bullet and, when it names a target, hits it.</summary>
    static bool Shoot(string target)
    {
        var weapon = Engine.Objects.Select(o => o.GetComponent<WeaponBehavior>()).FirstOrDefault(w => w != null);
        var damage = target == null ? null : InLevel("Target " + target)?.GetComponent<Damage>();
        if (weapon == null || (target != null && damage == null)) return false;
        if (weapon.bulletsLeft <= 0) return true;
        weapon.bulletsLeft--;
        if (damage != null) damage.Hits++;
        return true;
    }

    /// <summary>The level shown: the active child of Levels.</summary>
    public static GameObject Level()
    {
        return Engine.Objects.FirstOrDefault(o => o.activeSelf && o.transform.parent != null && o.transform.parent.gameObject.name == "Levels");
    }

    /// <summary>An object of the level shown, by name.</summary>
    public static GameObject InLevel(string name)
    {
        var level = Level();
        return Engine.Objects.FirstOrDefault(o => o.name == name && level != null && Under(o, level));
    }

    static bool Under(GameObject o, GameObject root)
    {
        for (var t = o.transform; t != null; t = t.parent) if (t.gameObject == root) return true;
        return false;
    }
}
