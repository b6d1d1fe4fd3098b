using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays commands, split by ';', through the start from the main menu, as a new launch of the
/// game with the given saved progress; the scene stays for the test to look at.
/// </summary>
static class Play
{
    public static string Log;

    public static string[] Run(string commands, int unlocked = 0)
    {
        PlayerPrefs.DeleteAll();
        if (unlocked > 0) PlayerPrefs.SetInt("Unlocked", unlocked);
        LevelSelectionScript.level_No = LevelSelectionScript.Unlocked_Level = 1;
        explosionn.isMineExplosion = explosionnLevel3.isMineExploded = false;
        var output = new StringWriter();
        Game.Run(new StringReader(commands.Replace(';', '\n')), output);
        Log = output.ToString();
        return Log.Split('\n').Where(l => l.StartsWith("[")).ToArray();
    }

    /// <summary>Starts level n from the main menu with every level open, then plays the commands.</summary>
    public static string[] Level(int n, string commands = "")
    {
        return Run("Play;_" + n + ";Select;" + commands, 10);
    }

    /// <summary>The lines that the command wrote, ads, sounds and logs, up to the next screen.</summary>
    public static string[] Said(string command)
    {
        return Log.Split("> " + command + "\n")[1].Split('\n').TakeWhile(l => !l.StartsWith("["))
            .Where(l => l != "" && !l.StartsWith("Time in Seconds")).ToArray();
    }

    /// <summary>The ads shown from one command up to another.</summary>
    public static string[] Ads(string from, string to)
    {
        return Log.Split("> " + from + "\n")[1].Split("> " + to + "\n")[0].Split('\n').Where(l => l.StartsWith("ad:")).ToArray();
    }

    /// <summary>An object of the level shown, or else of the scene.</summary>
    public static GameObject Find(string name)
    {
        return Game.InLevel(name) ?? Engine.Objects.Last(o => o.name == name);
    }
}
