/*
 * Builds the objects of each scene that Register hands to Engine, and through Show sets the script
 * whose public methods Game calls by name and the one-line screen printed after each command. Add
 * wraps every builder so that Game.Taps is emptied before the scene adds its own taps. The
 * builders wire fields of the scene scripts to new objects, many of them created inactive so that
 * a script can reveal them. The screen lists the active panels and reads the texts and colours
 * those scripts change. GamePlay builds all ten levels at once under one Levels object.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the scene would hold them (../shared/scenes.md) and says what
/// its screen shows.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One clip shared by both menus; the audio stub prints a played clip as "sound: click".
    /// </summary>
    static readonly AudioClip Click = new AudioClip { name = "click" };

    public static void Register()
    {
        Add("MainMenu", MainMenu);
        Add("LevelSelection", LevelSelection);
        Add("GamePlay", GamePlay);
        // Downtown has no script, no panels and no taps, so every command there except wait prints
        // "not here", and its screen is just "[Downtown] showing: ".
        Add("Downtown", () => Show(null, null));
    }

    static void Add(string scene, Action build)
    {
        // Engine.Load has already emptied Objects when this runs, so clearing first keeps
        // LevelSelection's button taps from outliving the buttons they close over.
        Engine.Register(scene, () => { Game.Taps.Clear(); build(); });
    }

    static void MainMenu()
    {
        var menu = New("MainMenu").AddComponent<MainMenuScript>();
        // Starts hidden; the screen lists Exit_Dialog only while the script keeps it active.
        menu.Exit_Dialog = New("Exit_Dialog", null, false);
        menu.Button_Sound = Click;
        Show(menu, null, menu.Exit_Dialog);
    }

    static void LevelSelection()
    {
        var select = New("LevelSelection").AddComponent<LevelSelectionScript>();
        select.Button_Parent = New("Button_Parent");
        select.Loading = New("Loading", null, false);
        select.Button_sound = Click;
        // Buttons count as highlighted when their Image colour equals this one by struct equality,
        // so only an exact (1, 0.8, 0, 1) matches.
        select.Target_Color = new Color(1, 0.8f, 0);
        select.Simple_Color = new Color(1, 1, 1);
        select.Target_Image = New("Target_Image").AddComponent<Image>();
        // Ten buttons named "1" to "10" under Button_Parent, in that order; the tap names "_1" to
        // "_10" come from these names.
        var buttons = Enumerable.Range(1, 10).Select(n => New("" + n, select.Button_Parent)).ToArray();
        foreach (var button in buttons)
        {
            button.AddComponent<Image>().color = select.Simple_Color;
            // Label is added before Lock, so Lock is child 1, which is what the screen's
            // GetChild(1) reads as the lock.
            New("Label", button).AddComponent<Text>().text = button.name;
            // Lock starts active, so every button counts as locked until the script hides its
            // Lock.
            var locked = New("Lock", button);
            // A level button calls _N and then Change_Color; its lock overlay takes the tap.
            Game.Taps["_" + button.name] = () =>
            {
                // A locked button swallows the tap without output; Game still found the tap, so it
                // doesn't print "not here" either.
                if (locked.activeSelf) return;
                Engine.Send(select, "_" + button.name);
                select.Change_Color();
            };
        }
        // With buttons 1 to 3 unlocked and button 3 coloured Target_Color the line ends " | open:
        // 1 2 3 | highlighted: 3".
        Show(select, () => " | open: " + string.Join(" ", buttons.Where(b => !b.transform.GetChild(1).gameObject.activeSelf).Select(b => b.name))
            + " | highlighted: " + string.Join(" ", buttons.Where(b => b.GetComponent<Image>().color.Equals(select.Target_Color)).Select(b => b.name)),
            select.Loading);
    }

    static void GamePlay()
    {
        var main = New("GameController");
        var game = main.AddComponent<GameController>();
        var counter = main.AddComponent<TimeCounter>();
        main.AddComponent<Timer>();
        game.Player = New("Player", null, false);
        game.PlayerPosition = Enumerable.Range(0, 10).Select(i => New("PlayerPosition " + i)).ToArray();
        // The markers sit at (1,0,0), (2,0,10) up to (10,0,90): all distinct and none the zero
        // vector, so the screen's FindIndex names the one the player stands on and finds none
        // while the player is still at (0,0,0).
        for (int i = 0; i < 10; i++) game.PlayerPosition[i].transform.position = new Vector3(i + 1, 0, 10 * i);
        game.WpBehaviour = New("Weapon");
        game.WpBehaviour.AddComponent<WeaponBehavior>();
        game.LevelStart = New("LevelStart", null, false);
        game.LevelStartText = New("LevelStartText", game.LevelStart);
        var startText = New("Text", game.LevelStartText).AddComponent<Text>();
        game.LevelComplete = New("LevelComplete", null, false);
        // One panel object serves as LevelFailed for both the controller and the counter.
        game.LevelFailed = counter.LevelFailed = New("LevelFailed", null, false);
        game.LevelPause = New("LevelPause", null, false);
        game.FeedBack = New("FeedBack", null, false);
        game.ZoomImage = New("ZoomImage", null, false);
        game.Bullets = New("Bullets");
        var bullets = New("Text", game.Bullets).AddComponent<Text>();
        counter.TimerText = New("TimerText").AddComponent<Text>();
        game.Prisoner = New("Prisoner").AddComponent<Animator>();
        // Game.Level looks for the active child of an object named "Levels", so shoot, enter and
        // hit depend on this name and on the levels being its children.
        counter.Level = New("Levels");

        // Levels[i] is the object of the level that uses index i: level 1 index 1, level 2 index 0.
        int[] goals = { 1, 1, 2, 4, 4, 1, 2, 1, 1, 3 };
        // goals[n - 1] is level n's number of targets, so level 4 gets Target 1 to Target 4. These
        // arrays are indexed by level number and sized 11; slot 0 stays empty, hence Skip(1)
        // below.
        var levels = new GameObject[11];
        var targets = new Damage[11][];
        game.Levels = new GameObject[10];
        for (int n = 1; n <= 10; n++)
        {
            // Level 3 lands in game.Levels[2] and level 10 in game.Levels[9]; every level starts
            // inactive.
            levels[n] = game.Levels[n == 1 ? 1 : n == 2 ? 0 : n - 1] = New("Level " + n, counter.Level, false);
            targets[n] = Enumerable.Range(1, goals[n - 1]).Select(t => Target(levels[n], t)).ToArray();
        }

        // Level 1 holds the boat with Level2Controller; its Enemy1 is level 1's Target 1, and
        // Enemy2 starts hidden.
        var boat = New("Boat", levels[1]).AddComponent<Level2Controller>();
        boat.Position1 = New("Position1", levels[1]);
        boat.Position1.transform.position = new Vector3(50, 0, 5);
        boat.Enemy1 = targets[1][0].gameObject;
        boat.Enemy2 = New("Enemy2", levels[1], false);
        boat.Prisoner = game.Prisoner;
        boat.BoatMovement = New("BoatMovement", levels[1]);
        boat.BoatMovement.AddComponent<SWS.splineMove>().enabled = false;
        // A collision with Escape reaches Level2Failed, which is given the GameController object
        // as gam.
        New("Escape", levels[1]).AddComponent<Level2Failed>().gam = main;
        game.Ragdoll = targets[1][0].ragdol;

        // Level 2's mine has one hidden Explosion, shared with game.mine, and nine bodies named
        // Body 0 to Body 8.
        var mine = New("Mine", levels[2]).AddComponent<explosionn>();
        mine.mine = game.mine = New("Explosion", levels[2], false);
        mine.RagDollState = Enumerable.Range(0, 9).Select(i => Body("Body " + i, levels[2])).ToArray();

        // Every level controller sits on or under its level object, so Engine only runs it while
        // that level is shown; GameController sits outside the levels and always runs.
        var level3 = levels[3].AddComponent<Level3Controller>();
        level3.Prisoner1Movement = New("Prisoner 1", levels[3]);
        level3.Prisoner2Movement = New("Prisoner 2", levels[3]);
        level3.p1 = level3.Prisoner1Movement.AddComponent<Animator>();
        level3.p2 = level3.Prisoner2Movement.AddComponent<Animator>();
        var museum = Mines(levels[3], "Museum");

        var level4 = levels[4].AddComponent<Level4Controller>();
        // Level 4's enemies are its targets' ragdolls, each given a mover; E1 to E4 are the
        // Animators that Body put on those ragdolls.
        var enemies = targets[4].Select(t => t.ragdol).ToArray();
        foreach (var enemy in enemies) enemy.AddComponent<SWS.splineMove>();
        level4.Enemy1 = enemies[0]; level4.Enemy2 = enemies[1]; level4.Enemy3 = enemies[2]; level4.Enemy4 = enemies[3];
        level4.E1 = Animator(targets[4][0]); level4.E2 = Animator(targets[4][1]);
        level4.E3 = Animator(targets[4][2]); level4.E4 = Animator(targets[4][3]);

        game.Level5 = levels[5];
        var level5 = levels[5].AddComponent<Level5Controller>();
        level5.E1 = Animator(targets[5][0]); level5.E2 = Animator(targets[5][1]);
        level5.E3 = Animator(targets[5][2]); level5.E4 = Animator(targets[5][3]);
        level5.M1 = New("M1", levels[5], false);
        level5.M2 = New("M2", levels[5], false);
        level5.M3 = New("M3", levels[5], false);

        game.Level6 = New("Checkpoint", levels[6]);
        game.Level6.AddComponent<Level6Controller>().E1 = Animator(targets[6][0]);
        // Level 6 has one car and level 7 two, each set as a target's car; the quoted names are
        // the body names the commands use.
        targets[6][0].car = Car("L200-FBX", levels[6]);

        game.Level7 = New("Checkpoint", levels[7]);
        game.Level7.AddComponent<Level7Controller>();
        targets[7][0].car = Car("L200-FBX (1)", levels[7]);
        targets[7][1].car = Car("L200-FBX (2)", levels[7]);

        levels[8].AddComponent<Level8Controller>().sucide = Animator(targets[8][0]);
        var mine8 = Mines(levels[8], "Mine");
        levels[9].AddComponent<Level9Controller>().Sucide = Animator(targets[9][0]);

        var shown = new[] { game.LevelStart, game.LevelComplete, game.LevelFailed, game.LevelPause, game.FeedBack, game.ZoomImage };
        // This order is the order in which the screen lists active panels: the HUD panels, levels
        // 1 to 10, Enemy2, level 2's Explosion, M1 to M3, then the two explosions of Museum and of
        // level 8's Mine.
        shown = shown.Concat(levels.Skip(1)).Concat(new[] { boat.Enemy2, mine.mine, level5.M1, level5.M2, level5.M3 }).Concat(museum).Concat(mine8).ToArray();
        Show(game, () =>
        {
            var at = Array.FindIndex(game.PlayerPosition, p => p.transform.position.Equals(game.Player.transform.position));
            // Targets of all levels are scanned, but only the shown level is active in hierarchy,
            // so only its targets whose marker is still active appear. Newlines in the start text
            // print as \n, which keeps the screen on one line.
            return " | markers: " + string.Join(", ", targets.Skip(1).SelectMany(t => t)
                    .Where(t => t.gameObject.activeInHierarchy && t.GetComponent<MapMarker>().isActive).Select(t => t.gameObject.name))
                + (game.LevelStart.activeSelf ? " | level start: " + startText.text.Replace("\n", "\\n") : "")
                + " | bullets: " + bullets.text + " | timer: " + counter.TimerText.text
                + (at < 0 ? "" : " | player at PlayerPosition " + at);
        }, shown);
    }

    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        // activeSelf is set directly, so no activation code runs; the constructor has already
        // added the object to Engine.Objects, and that list is the scene.
        var o = new GameObject(name) { activeSelf = active };
        if (parent != null) o.transform.SetParent(parent.transform);
        return o;
    }

    /// <summary>A target: Damage, a map marker, its ragdoll, health bar and arrow.</summary>
    static Damage Target(GameObject level, int number)
    {
        // Every level numbers its targets from Target 1, so these names repeat across levels;
        // InLevel tells them apart by the level shown.
        var target = New("Target " + number, level);
        var damage = target.AddComponent<Damage>();
        target.AddComponent<MapMarker>();
        damage.ragdol = Body("Ragdoll", target);
        damage.power = New("Health", target);
        damage.power.AddComponent<Image>();
        damage.Arrow = New("Arrow", target);
        return damage;
    }

    /// <summary>A body that falls as a ragdoll once its RagdollActive is enabled.</summary>
    static GameObject Body(string name, GameObject parent)
    {
        var body = New(name, parent);
        var ragdoll = body.AddComponent<RagdollActive>();
        // Disabled, so Engine sends it neither Start nor Update until a script enables it.
        ragdoll.enabled = false;
        // Eleven Rigidbody components sit on one object; GetComponent<Rigidbody> would return only
        // the first, so this array is the only handle on the rest.
        ragdoll.RB = Enumerable.Range(0, 11).Select(i => body.AddComponent<Rigidbody>()).ToArray();
        ragdoll.aa = body.AddComponent<Animator>();
        return body;
    }

    static Animator Animator(Damage target) { return target.ragdol.GetComponent<Animator>(); }

    static GameObject Car(string name, GameObject level)
    {
        var car = New(name, level);
        car.AddComponent<SWS.splineMove>();
        return car;
    }

    /// <summary>A trigger with two mines, hidden, and 15 bodies (explosionnLevel3).</summary>
    static GameObject[] Mines(GameObject level, string name)
    {
        // Fifteen bodies named Body 0 to Body 14 go directly under the level, beside the two
        // hidden explosions. Only the explosions are returned, for the screen's panel list.
        var mines = New(name, level).AddComponent<explosionnLevel3>();
        mines.mine = new[] { New("Explosion 1", level, false), New("Explosion 2", level, false) };
        mines.RagDoll = Enumerable.Range(0, 15).Select(i => Body("Body " + i, level)).ToArray();
        return mines.mine;
    }

    /// <summary>Sets the scene's script, whose public methods are its buttons, and its screen.</summary>
    static void Show(MonoBehaviour script, Func<string> more, params GameObject[] panels)
    {
        Game.Script = script;
        // panels and more are captured by the closure, so each print reads their state as it
        // stands after that command's frames.
        Game.Screen = () => "[" + Engine.Scene + "] showing: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))
            + (more == null ? "" : more());
    }
}
