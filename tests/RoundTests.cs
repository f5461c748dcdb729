/*
 * Plays each of the six rounds through the host's input commands and checks how each one ends with
 * Won or Lost. The rounds run in a loop, Tap→Spell→Fall→Run→Drive→Smash→Tap. A win raises
 * diff_mult from 1 to 1.01 and keeps 5 lives, while a loss keeps 1 and drops to 4 lives; both go
 * on to the next round. Load sets the difficulty and lives directly and plays one frame, so each
 * round starts without passing through the menu. Further tests check the labels, the platform
 * count and the word choice that scale with difficulty, the backspace key and the last life.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play
{
    void Won(string next)
    {
        Assert.Equal(next, Scene);
        // Compared to four decimal places, because the float product need not equal 1.01 exactly.
        Assert.Equal(1.01f, Initializer.diff_mult, 4);
        Assert.Equal(5, Initializer.lives);
    }

    void Lost(string next)
    {
        Assert.Equal(next, Scene);
        Assert.Equal(1f, Initializer.diff_mult);
        Assert.Equal(4, Initializer.lives);
    }

    [Fact]
    public void TapIsWonByFillingTheBarAndLostByTheClock()
    {
        Do("click Start");
        // Twenty-one taps fill the bar in normal frames.
        for (int i = 0; i < 21; i++)
            Do("touch 540 960");
        Won("Spell");
        Load("Tap");
        Do("wait 10");
        Lost("Spell");
        // The last tap comes in a slow frame of two fixed steps: it counts once, and so does the win.
        Load("Tap");
        for (int i = 0; i < 20; i++)
            Do("touch 540 960");
        // The touch is set by hand so that the FixedUpdate sent here and the one run by the wait
        // both see the same began touch.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
        Engine.Send(Find("Tap"), "FixedUpdate");
        Do("wait 0.02");
        Won("Spell");
    }

    [Fact]
    public void SpellIsWonBySpellingTheWordAndLostByTheClock()
    {
        Load("Spell");
        foreach (char letter in Text("Spell this"))
            Do("click " + letter);
        Won("Fall");
        Load("Spell");
        Do("wait 10");
        Lost("Fall");
    }

    [Fact]
    public void FallIsWonByTiltingThroughTheGapsAndLostByTheClock()
    {
        Load("Fall");
        while (Scene == "Fall")
        {
            float height = Find("Player").transform.position.y;
            var below = Where("Platform(Clone)").Where(p => p.y < height).OrderByDescending(p => p.y).ToList();
            // Tilts right when there is no platform below or when the nearest one below lies left
            // of centre, and left otherwise; 0.2 seconds pass per step.
            Do("tilt " + (below.Count == 0 || below[0].x < 0 ? 1 : -1), "wait 0.2");
        }
        Won("Run");
        // The tilt stays set on the host across Load, so it is zeroed before the clock-only run.
        Do("tilt 0");
        Load("Fall");
        Do("wait 10");
        Lost("Run");
        // The clock runs out in a slow frame of ten fixed steps: one life is lost.
        Load("Fall");
        Do("wait 9.9");
        for (int i = 0; i < 9; i++)
            Engine.Send(Find("Finish"), "FixedUpdate");
        Do("wait 0.02");
        Lost("Run");
    }

    [Fact]
    public void RunIsWonByOutlastingTheClockAndLostByFallingOff()
    {
        Load("Run");
        GameObject rocks = Find("Rocks(Clone)");
        // The children are collected before the wait because afterwards they can no longer be
        // found.
        GameObject[] parts = Engine.objects.Where(go => go.transform.parent == rocks.transform).ToArray();
        Do("wait 2.5");
        // Destroyed objects compare equal to null, so this checks that the rocks and every part of
        // them are gone by 2.5 seconds.
        Assert.True(rocks == null && parts.All(part => part == null));
        Do("wait 7.5");
        Won("Drive");
        Load("Run");
        // Holding a full tilt for four seconds carries the player off the edge, so the clock never
        // decides this run.
        Do("tilt 1", "wait 4");
        Lost("Drive");
    }

    [Fact]
    public void DriveIsWonByDodgingAndLostByAHit()
    {
        Load("Drive");
        while (Scene == "Drive")
        {
            // Picks the lowest enemy car still above y −7 and steers to the side away from it.
            Vector3 next = Where("Enemy Car(Clone)").Where(p => p.y > -7).OrderBy(p => p.y).FirstOrDefault();
            Do("axis " + (next.x > 0 ? -1 : 1), "wait 0.1");
        }
        Won("Smash");
        Load("Drive");
        // The axis stays set on the host, so it is cleared before the touch-driven run.
        Do("axis 0");
        while (Scene == "Drive")
        {
            Vector3 next = Where("Enemy Car(Clone)").Where(p => p.y > -7).OrderBy(p => p.y).FirstOrDefault();
            // Touches the side of the screen where the car is, at x 100 or 1000 for 0.1 seconds,
            // to drive into it.
            Do("touch " + (next.x < Find("Player").transform.position.x ? 100 : 1000) + " 500 0.1");
        }
        Lost("Smash");
    }

    [Fact]
    public void SmashIsWonByTappingTheAntsAndLostByAnAntReachingTheBottom()
    {
        Load("Smash");
        while (Scene == "Smash")
            Do("click Ant", "wait 0.1");
        Won("Tap");
        Load("Smash");
        Do("wait 4");
        // Two ants may reach the bottom in the same frame.
        Assert.Equal("Tap", Scene);
        Assert.InRange(Initializer.lives, 3, 4);
    }

    [Fact]
    public void TimeAllowedShrinksOrGrowsWithDifficulty()
    {
        // At 1.8x the first three rounds show 9.071 and the other three show 10.980, so the same
        // difficulty shortens the time of one group and lengthens that of the other.
        foreach (var (round, timer) in new[] { ("Tap", "9.071"), ("Spell", "9.071"), ("Fall", "9.071"), ("Run", "10.980"), ("Drive", "10.980"), ("Smash", "10.980") })
        {
            Load(round, 1.8f);
            Assert.Equal(timer, Text("Timer"));
            Assert.Equal("1.80x", Text("Difficulty"));
            Assert.Equal("Lives:5", Text("Lives"));
        }
    }

    [Fact]
    public void PlatformCountRisesWithDifficulty()
    {
        // The count steps from 4 to 5 between 1.75 and 1.76.
        foreach (var (difficulty, count) in new[] { (1.25f, 3), (1.75f, 4), (1.76f, 5) })
        {
            Load("Fall", difficulty);
            Assert.Equal(count, Where("Platform(Clone)").Count);
        }
    }

    [Fact]
    public void WordIsPickedFromTheRangeOfTheDifficulty()
    {
        var words = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "words.txt")).ToList();
        // The word is chosen at random, so each difficulty band is loaded ten times and every word
        // it gives must fall inside the band's index range in words.txt.
        foreach (var (difficulty, first, last) in new[] { (1.2f, 0, 23), (1.4f, 25, 48), (1.6f, 50, 73), (1.61f, 75, 98) })
            for (int i = 0; i < 10; i++)
            {
                Load("Spell", difficulty);
                Assert.InRange(words.IndexOf(Text("Spell this")), first, last);
            }
    }

    [Fact]
    public void BackspaceTakesBackTheLastLetterAndShowsItsButtonAgain()
    {
        Load("Spell", 1.7f);
        // Backspace on an empty answer leaves it empty.
        Do("click Backspace");
        Assert.Equal("", Text("Answer"));
        Do("click Letter 3", "click Letter 5");
        string pressed = Text("Answer");
        // Removes only the last letter and shows Letter 5 again, while Letter 3 stays used and
        // hidden.
        Do("click Backspace");
        Assert.Equal(pressed.Substring(0, 1), Text("Answer"));
        Assert.True(Find("Letter 5").activeInHierarchy);
        Assert.False(Find("Letter 3").activeInHierarchy);
    }

    [Fact]
    public void LosingTheLastLifeOpensGameOver()
    {
        // Each round starts with one life and is given enough time to end with a loss; Smash needs
        // only 4 seconds for an ant to reach the bottom.
        foreach (var (round, seconds) in new[] { ("Tap", 10), ("Spell", 10), ("Fall", 10), ("Smash", 4) })
        {
            Load(round, 1, 1);
            Do("wait " + seconds);
            Assert.Equal("_Over", Scene);
        }
    }
}
