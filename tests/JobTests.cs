/*
 * Each test drives the game with text commands through Play and checks the screens it returns, the
 * lines said for a command, PlayerPrefs, statics such as Damage.EnemyDied and Time.timeScale, and
 * objects found by name. The expected screens follow the formats set by Scenes.Show and Engine's
 * timing: a wait of s seconds plays (int)(s / 0.25) frames, at least one, every other command
 * plays one frame, and a command that loads a scene gets one more.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/jobs.md, played from the main menu.</summary>
public class JobTests
{
    [Fact]
    public void Job1_PlayOpensLevelSelection()
    {
        // Play opens the level selection, with the banner ad said before the click.
        var screens = Play.Run("Play");
        Assert.StartsWith("[LevelSelection]", screens[^1]);
        Assert.Equal(new[] { "ad: banner", "sound: click" }, Play.Said("Play"));
    }

    [Fact]
    public void Job2_ExitDialog()
    {
        var screens = Play.Run("Exit;No;Exit;Yes;Play");
        Assert.Equal("[MainMenu] showing: Exit_Dialog", screens[1]);
        Assert.Equal(new[] { "ad: banner", "sound: click" }, Play.Said("Exit"));
        // Nothing follows "showing: " once the dialog is hidden, because the menu's screen adds no
        // extra text.
        Assert.Equal("[MainMenu] showing: ", screens[2]);
        Assert.Equal(new[] { "ad: interstitial", "sound: click" }, Play.Said("No"));
        Assert.Equal(new[] { "ad: video", "quit", "sound: click" }, Play.Said("Yes"));
        // Four screens: the opening one and one after each of Exit, No and Exit. Yes quits, and
        // Game.Run prints no screen once Engine.Quit is set and reads no further line, so Play
        // never runs.
        Assert.Equal(4, screens.Length);
    }

    [Fact]
    public void Job3_RateUsOpensTheStorePage()
    {
        Play.Run("RateUs;MoreApps;Settings");
        // Only RateUs opens the store page; MoreApps and Settings just click.
        Assert.Equal(new[] { "sound: click", "open: " + GameConstants.rateUsUrl }, Play.Said("RateUs"));
        Assert.Equal(new[] { "sound: click" }, Play.Said("MoreApps"));
        Assert.Equal(new[] { "sound: click" }, Play.Said("Settings"));
    }

    [Fact]
    public void Job4_NextLoadsDowntown()
    {
        // Downtown's builder shows no panels, so its screen ends right after "showing: ".
        Assert.Equal("[Downtown] showing: ", Play.Run("Next")[^1]);
        Assert.Equal(new[] { "sound: click" }, Play.Said("Next"));
    }

    [Fact]
    public void Job5_SavedProgressOpensButtons()
    {
        Assert.EndsWith("open: 1 | highlighted: ", Play.Run("Play")[^1]);
        var screens = Play.Run("Play;_5", 3);
        Assert.EndsWith("open: 1 2 3 | highlighted: ", screens[^1]);
        // _5 is still locked in this run, so the tap in Scenes returns before calling the script
        // and nothing is said.
        Assert.Empty(Play.Said("_5"));
    }

    [Fact]
    public void Job6_PickALevel()
    {
        // The highlight moves from 3 to 2 as the picks change, and LevelNo ends as the last pick,
        // 2.
        var screens = Play.Run("Play;_3;_2;Select", 3);
        Assert.EndsWith("highlighted: 3", screens[2]);
        Assert.EndsWith("highlighted: 2", screens[3]);
        Assert.Equal(new[] { "ad: banner", "sound: click" }, Play.Said("_2"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void Job7_StartOrLeave()
    {
        // Select without a pick plays no click and leaves LevelNo at 1.
        Play.Run("Play;Select");
        Assert.DoesNotContain("sound", string.Concat(Play.Said("Select")));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Play.Run("Play;_2;Select", 2);
        Assert.Equal(new[] { "sound: click" }, Play.Said("Select").Take(1));
        var screens = Play.Run("Play;_1;Next");
        Assert.StartsWith("[GamePlay]", screens[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
        Assert.StartsWith("[MainMenu]", Play.Run("Play;Back")[^1]);
        Assert.Equal(new[] { "ad: interstitial", "sound: click" }, Play.Said("Back"));
    }

    [Fact]
    public void Job8_LevelSetUp()
    {
        // 4.75 s plays 19 frames and 0.25 s one more, so the start panel is checked just before
        // and just after it goes.
        var screens = Play.Level(2, "wait 4.75;wait 0.25");
        // Level 2 has one target and sits at index 0 of game.Levels, which matches PlayerPosition
        // 0; the start text's newline prints as \n.
        Assert.Equal("[GamePlay] showing: LevelStart, Level 2 | markers: Target 1 | level start: Level 2\\n Kill Sucide Bomber"
            + " | bullets: 5 / 5 | timer: 2:00 | player at PlayerPosition 0", screens[3]);
        Assert.Contains("LevelStart", screens[4]);
        Assert.DoesNotContain("LevelStart", screens[5]);
        // Tapping LevelStartFalse hides the start panel at once.
        Assert.DoesNotContain("LevelStart", Play.Level(2, "LevelStartFalse")[^1]);
    }

    [Fact]
    public void Job9_ShootingAndKills()
    {
        // A bare shoot spends a bullet on no target, taking 3 to 2; shoot 1 hits level 6's Target
        // 1, taking 2 to 1.
        var screens = Play.Level(6, "shoot;shoot 1;shoot 1");
        Assert.Contains("bullets: 2 / 3", screens[4]);
        Assert.Contains("bullets: 1 / 3 |", screens[5]);
        // Two spaces: the kill removed the level's only marker, so the list is empty.
        Assert.Contains("markers:  |", screens[5]);
        var target = Play.Find("Target 1").GetComponent<Damage>();
        Assert.False(target.Arrow.activeSelf);
        Assert.Equal(0, target.power.GetComponent<UnityEngine.UI.Image>().fillAmount);
        Assert.False(target.car.GetComponent<SWS.splineMove>().enabled);
        Assert.False(target.ragdol.GetComponent<Animator>().enabled);
        Assert.All(target.ragdol.GetComponent<RagdollActive>().RB, rb => Assert.True(rb.useGravity));
        Assert.Equal(1, Damage.EnemyDied);
    }

    [Fact]
    public void Job10_LevelComplete()
    {
        var screens = Play.Level(2, "LevelStartFalse;shoot 1;wait 2;wait 0.25;wait 5;RateUs;Later");
        Assert.Equal(new[] { "ad: interstitial", "ad: banner" }, Play.Ads("shoot 1", "RateUs"));
        Assert.DoesNotContain("LevelComplete", screens[6]);
        Assert.Contains("showing: LevelComplete, FeedBack, Level 2 |", screens[7]);
        // At a time scale of 0 the stub's Frame adds no time, so nothing waiting on seconds moves.
        Assert.Equal(0, Time.timeScale);
        // For that reason the wait 5 that follows leaves the screen unchanged.
        Assert.Equal(screens[7], screens[8]);
        Assert.Equal("open: " + GameConstants.rateUsUrl, Play.Said("RateUs")[0]);
        Assert.Contains("showing: LevelComplete, Level 2 |", screens[10]);
        Assert.Equal("ad: interstitial", Play.Said("Later")[0]);
    }

    [Fact]
    public void Job11_OutOfBullets()
    {
        // Five shots empty level 1's five bullets; the later shoot 1 finds none left, so
        // Game.Shoot counts no hit and Target 1 keeps its marker.
        var screens = Play.Level(1, "shoot;shoot;shoot;shoot;shoot;wait 1.75;wait 0.25;shoot 1");
        Assert.DoesNotContain("LevelFailed", screens[9]);
        Assert.Contains("showing: LevelStart, LevelFailed", screens[10]);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("markers: Target 1 |", screens[11]);
        Assert.Contains("bullets: 0 / 5", screens[11]);
    }

    [Fact]
    public void Job12_TimeOut()
    {
        // The text is written in Update, before the second's tick of that frame shows.
        var screens = Play.Level(3, "wait 25.25;wait 34;wait 30.5;wait 0.5");
        Assert.Contains("timer: 1:30", screens[3]);
        Assert.Contains("timer: 1:05", screens[4]);
        Assert.Contains("timer: 0:31 ", screens[5]);
        Assert.DoesNotContain("LevelFailed", screens[6]);
        Assert.Contains("showing: LevelFailed, Level 3 |", screens[7]);
        Assert.Contains("timer: 0:00 ", screens[7]);
    }

    [Fact]
    public void Job13_BoatEscape()
    {
        // enter sends OnTriggerEnter to Boat's behaviours with a Collider on a new body named
        // Bomber, tagged Flesh; hit sends OnCollisionEnter to Escape.
        var screens = Play.Level(1, "enter Boat Bomber Flesh;hit Escape Bomber Flesh");
        Assert.Contains("showing: LevelStart, Level 1, Enemy2 | markers:  |", screens[4]);
        Assert.False(Play.Find("Prisoner").GetComponent<Animator>().GetBool("Level"));
        Assert.True(Play.Find("BoatMovement").GetComponent<SWS.splineMove>().enabled);
        Assert.Contains("LevelFailed", screens[5]);
        // With Target 1 killed first, the boat's trigger is expected to leave Enemy2 hidden and
        // the mover off.
        Play.Level(1, "shoot 1;enter Boat Bomber Flesh");
        Assert.False(Play.Find("Enemy2").activeSelf);
        Assert.False(Play.Find("BoatMovement").GetComponent<SWS.splineMove>().enabled);
    }

    [Fact]
    public void Job14_Mines()
    {
        var screens = Play.Level(2, "enter Mine Walker;enter Mine Bomber Flesh;wait 0.5;wait 0.25;wait 1.25;wait 1");
        // Walker has no fourth word, so it is tagged Untagged, and the matching screens show the
        // mine ignoring it.
        Assert.Equal(screens[3], screens[4]);
        Assert.DoesNotContain("Explosion", screens[6]);
        Assert.Contains("Level 2, Explosion |", screens[7]);
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Play.Find("Body " + i).GetComponent<RagdollActive>().enabled));
        Assert.Contains("showing: LevelStart, LevelFailed, Level 2, Explosion |", screens[8]);
        Assert.DoesNotContain("LevelComplete", screens[9]);
        // The quotes keep "Bomber arm" as one word; two entries by bodies tagged Flesh still count
        // a single kill.
        Play.Level(2, "enter Mine Bomber Flesh;enter Mine \"Bomber arm\" Flesh");
        Assert.Equal(1, Damage.EnemyDied);

        // The tag picks the explosion: Flesh2 fires Explosion 2 and Flesh fires Explosion 1, and
        // each drops a different set among Body 0, 1 and 14.
        screens = Play.Level(3, "enter Museum Bomber Flesh2;wait 2");
        Assert.Contains("LevelFailed, Level 3, Explosion 2 |", screens[^1]);
        Assert.Equal(new[] { false, true, true }, new[] { 0, 1, 14 }.Select(i => Play.Find("Body " + i).GetComponent<RagdollActive>().enabled));
        screens = Play.Level(3, "enter Museum Bomber Flesh;wait 2");
        Assert.Contains("LevelFailed, Level 3, Explosion 1 |", screens[^1]);
        Assert.Equal(new[] { true, false, true }, new[] { 0, 1, 14 }.Select(i => Play.Find("Body " + i).GetComponent<RagdollActive>().enabled));
    }

    [Fact]
    public void Job14_Level8Mine()
    {
        var screens = Play.Level(8, "enter Mine Bomber Flesh;wait 3");
        Assert.Contains("LevelFailed, Level 8, Explosion 1 |", screens[^1]);
        Assert.DoesNotContain("LevelComplete", screens[^1]);
        // Home reloads MainMenu and Engine.Load drops every object, so only statics and
        // PlayerPrefs carry over from level 2's mine into level 8.
        screens = Play.Run("Play;_2;Select;enter Mine Bomber Flesh;wait 3;Home;Play;_8;Select;wait 3", 10);
        Assert.DoesNotContain("LevelFailed", screens[^1]);
    }

    [Fact]
    public void Job15_Cars()
    {
        // The quotes keep "L200-FBX (1)" as one body name; which car reaching the checkpoint fails
        // the level differs between levels 6 and 7.
        Assert.DoesNotContain("LevelFailed", Play.Level(6, "enter Checkpoint \"L200-FBX (1)\";wait 3")[^1]);
        Assert.Contains("LevelFailed", Play.Level(6, "enter Checkpoint L200-FBX;wait 2")[^1]);
        Assert.DoesNotContain("LevelFailed", Play.Level(7, "enter Checkpoint L200-FBX;wait 3")[^1]);
        Assert.Contains("LevelFailed", Play.Level(7, "enter Checkpoint \"L200-FBX (2)\";wait 2")[^1]);
        Assert.Contains("LevelFailed", Play.Level(7, "enter Checkpoint Bomber Flesh;wait 2")[^1]);
    }

    [Fact]
    public void Job16_LevelAnimations()
    {
        Play.Level(1);
        // Position1 was built at (50, 0, 5), and Target 1 is expected to stand there once level 1
        // starts.
        Assert.Equal(Play.Find("Position1").transform.position, Play.Find("Target 1").transform.position);
        Assert.True(Play.Find("Prisoner").GetComponent<Animator>().GetBool("Level"));
        Play.Level(3);
        Assert.True(Play.Find("Prisoner 1").GetComponent<Animator>().GetBool("Level"));
        Assert.True(Play.Find("Prisoner 2").GetComponent<Animator>().GetBool("Level"));
        Play.Level(4, "shoot 1;wait 1");
        var enemy = Play.Find("Target 1").GetComponent<Damage>().ragdol;
        Assert.True(enemy.GetComponent<Animator>().GetBool("L4"));
        Assert.True(enemy.GetComponent<SWS.splineMove>().enabled);
        var screens = Play.Level(5, "wait 1.75;wait 0.25");
        Assert.DoesNotContain("M1", screens[^2]);
        Assert.Contains("Level 5, M1, M2, M3 |", screens[^1]);
        Play.Level(8);
        Assert.True(Play.Find("Target 1").GetComponent<Damage>().ragdol.GetComponent<Animator>().GetBool("Level"));
    }

    [Fact]
    public void Job17_Pause()
    {
        // While paused, the screens around wait 3 match; the timer shows 0:59 only after resuming
        // and one more second.
        var screens = Play.Level(1, "onPause;wait 3;onResume;wait 1");
        Assert.Equal("ad: video", Play.Said("onPause")[0]);
        Assert.Contains("LevelPause", screens[4]);
        Assert.Equal(screens[4], screens[5]);
        Assert.DoesNotContain("LevelPause", screens[6]);
        Assert.Contains("timer: 0:59", screens[7]);
    }

    [Fact]
    public void Job18_AfterTheLevel()
    {
        var screens = Play.Run("Play;Select;shoot 1;wait 3;onNext");
        Assert.Equal(new[] { "ad: interstitial" }, Play.Ads("shoot 1", "onNext"));
        Assert.EndsWith("open: 1 2 | highlighted: ", screens[^1]);
        Play.Run("Play;_3;Select;shoot 1;shoot 2;wait 3;onNext", 7);
        Assert.Equal(7, PlayerPrefs.GetInt("Unlocked"));
        // Level 10 has three targets, and once it is done all ten buttons are open.
        screens = Play.Level(10, "shoot 1;shoot 2;shoot 3;wait 3;onNext");
        Assert.EndsWith("open: 1 2 3 4 5 6 7 8 9 10 | highlighted: ", screens[^1]);
        // Restart is expected to rebuild level 4 with all four markers and full bullets, which is
        // checked on the screen before Home.
        screens = Play.Level(4, "shoot 1;shoot 2;shoot 3;shoot 4;wait 3;Restart;wait 3;Home");
        Assert.Contains("showing: LevelStart, Level 4 | markers: Target 1, Target 2, Target 3, Target 4 |", screens[^2]);
        Assert.Contains("bullets: 10 / 10", screens[^2]);
        Assert.StartsWith("[MainMenu]", screens[^1]);
        Assert.Equal("ad: interstitial", Play.Said("Home")[0]);
    }

    [Fact]
    public void Job19_Zoom()
    {
        // OnZoomIn toggles: the first tap shows ZoomImage, and the second hides it and leaves
        // ZoomBool false.
        var screens = Play.Level(1, "LevelStartFalse;OnZoomIn;OnZoomIn");
        Assert.Contains("showing: ZoomImage, Level 1 |", screens[5]);
        Assert.Contains("showing: Level 1 |", screens[6]);
        Assert.False(Play.Find("GameController").GetComponent<GameController>().ZoomBool);
    }

    [Fact]
    public void Job20_PlayTimeLog()
    {
        Play.Level(1, "wait 1.25;onPause;wait 1");
        // Only lines starting with "Time in Seconds" are counted: eleven of them, the first
        // reading 0 and the last 2.
        var log = Play.Log.Split('\n').Where(l => l.StartsWith("Time in Seconds")).ToArray();
        Assert.Equal("Time in Seconds : 0", log[0]);
        Assert.Equal("Time in Seconds : 2", log[^1]);
        Assert.Equal(11, log.Length);
    }
}
