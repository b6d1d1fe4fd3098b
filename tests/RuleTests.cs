/*
 * Drives the game through Play.Level and checks the screen lines it returns. The theory spends
 * every bullet but one while killing all targets but one, then checks the start screen's figures
 * and that the deciding shot alone settles the level; the fact checks that a restart clears an
 * earlier mine blast.
 */
using System.Linq;
using Xunit;

/// <summary>The rules that the jobs rest on, level by level.</summary>
public class RuleTests
{
    /// <summary>
    /// Spends the bullets that the goal leaves spare, kills all but one target, then fires the
    /// last bullet: a kill wins, a miss fails.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 5, "1:00", 1, false)]
    [InlineData(2, 1, 5, "2:00", 0, true)]
    [InlineData(3, 2, 5, "1:30", 2, false)]
    [InlineData(4, 4, 10, "2:00", 3, true)]
    [InlineData(5, 4, 10, "2:30", 4, false)]
    [InlineData(6, 1, 3, "1:30", 5, true)]
    [InlineData(7, 2, 5, "1:30", 6, false)]
    [InlineData(8, 1, 2, "1:30", 7, true)]
    [InlineData(9, 1, 3, "2:00", 8, false)]
    [InlineData(10, 3, 6, "2:30", 9, true)]
    public void EachLevelHasItsGoalBulletsAndTime(int level, int goal, int bullets, string time, int position, bool feedBack)
    {
        // Bare shots miss and numbered shots kill; for level 3 (goal 2, bullets 5), three misses
        // plus "shoot 1" leave one bullet and one target.
        var before = string.Concat(Enumerable.Repeat("shoot;", bullets - goal)) + string.Concat(Enumerable.Range(1, goal - 1).Select(t => "shoot " + t + ";"));
        var screens = Play.Level(level, "LevelStartFalse;" + before + "wait 3;shoot " + goal + ";wait 3");
        Assert.Contains("showing: LevelStart, Level " + level + " |", screens[3]);
        Assert.EndsWith("bullets: " + bullets + " / " + bullets + " | timer: " + time + " | player at PlayerPosition " + position, screens[3]);
        // Before the deciding shot, the level must show neither result.
        Assert.DoesNotContain("LevelComplete", screens[^3]);
        Assert.DoesNotContain("LevelFailed", screens[^3]);
        Assert.Contains("showing: LevelComplete, " + (feedBack ? "FeedBack, " : "") + "Level " + level, screens[^1]);

        // The same spare shots, then a miss with the last bullet.
        screens = Play.Level(level, "LevelStartFalse;" + before + "shoot;wait 3");
        Assert.Contains("showing: LevelFailed, Level " + level, screens[^1]);
    }

    [Fact]
    public void MineFlagsAreClearedAtTheLevelsStart()
    {
        // If the mine flag outlived Restart, the new run would fail at once.
        Assert.DoesNotContain("LevelFailed", Play.Level(2, "enter Mine Bomber Flesh;wait 3;Restart;wait 3")[^1]);
        Assert.DoesNotContain("LevelFailed", Play.Level(3, "enter Museum Bomber Flesh;wait 3;Restart;wait 3")[^1]);
    }
}
