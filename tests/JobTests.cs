/*
 * Drives the example through Host with the same commands a user types, while Console output goes
 * to a StringWriter so printed sounds, ads and scene errors can be checked. Engine, Globals,
 * Console and the prefs file are static and shared, so the constructor resets them and reloads the
 * menu before each test, and parallel runs are turned off.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes from a fresh start, nothing saved.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Objects are cleared before Start so kept objects cannot survive from the previous test;
    /// their coroutines then fail Alive and are dropped in the first frame.
    /// </summary>
    public JobTests()
    {
        System.Console.SetOut(output);
        File.Delete("PlayerPrefs.txt");
        Globals.levelsunlocked = 1;
        Engine.Objects.Clear();
        Host.Start();
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);

    /// <summary>
    /// Opens Level1, at build index 2, forces a score and LevelCompleted 1, then waits 3 s, 150
    /// frames, for the result to show.
    /// </summary>
    static void Pass(int score) => Do("click Play", "click Level1", "set score " + score, "set LevelCompleted 1", "wait 3");

    static void Shown(bool shown, params string[] names) => Assert.All(names, n => Assert.Equal(shown, Find(n) != null));

    [Fact]
    public void ButtonsMoveBetweenScenes()
    {
        // From Level1, next leads to index 3, Level2; next there asks for index 4, outside the
        // four build scenes, so an error prints and the scene stays.
        Do("click Play", "click Back");
        Assert.Equal(0, Application.loadedLevel);
        Pass(0);
        Do("click next");
        Assert.Equal(3, Application.loadedLevel);
        Do("set LevelCompleted 1", "wait 3", "click next");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Contains("error: scene 4", output.ToString());
        Do("click menu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Level2UnlocksOnceLevel1IsPassed()
    {
        // Looks Level2 up on each call because reloading the select scene builds a new icon.
        var sprite = () => ((SpriteRenderer)Find("Level2").GetComponent(typeof(SpriteRenderer))).sprite.name;
        Do("click Play");
        Assert.Equal("locked", sprite());
        Pass(0);
        Do("click menu");
        Assert.Equal("open", sprite());
    }

    [Fact]
    public void SavedProgressIsReadAtStart()
    {
        Assert.Equal(1, Globals.levelsunlocked);
        Pass(0);
        Globals.levelsunlocked = 1;
        Host.Start();
        Assert.Equal(2, Globals.levelsunlocked);
    }

    [Fact]
    public void OneMusicObjectLivesOn()
    {
        var music = Find("Music");
        Do("click Play", "click Back", "click Play");
        Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
    }

    [Fact]
    public void LevelStartResetsAndTapsCountAfterItOpens()
    {
        // The stale values are set in the menu; the tap right after the level loads leaves
        // panspeed at 1, and only the tap after 0.3 s counts.
        Do("set score 7", "set panover 1", "set LevelCompleted 2", "click Play", "click Level1", "click SpeedUp");
        Assert.Equal(0, Globals.score + Globals.panover + Globals.LevelCompleted + Globals.levelopen);
        Assert.Equal(1, Globals.panspeed);
        Shown(true, "SpeedUp");
        Do("wait 0.3", "click SpeedUp");
        Assert.Equal(4, Globals.panspeed);
        Shown(false, "SpeedUp");
        Do("wait 2.5");
        Assert.Equal((1, 1), (Globals.panover, Globals.panspeed));
    }

    [Fact]
    public void CameraPansToPointBInAboutTenSeconds()
    {
        // 9.8 s is 490 frames and 0.4 s another 20, so the pan must end between them, near ten
        // seconds after the level opened.
        Do("click Play", "click Level1", "wait 9.8");
        Assert.Equal(0, Globals.panover);
        Do("wait 0.4");
        Assert.Equal(1, Globals.panover);
        Assert.Equal(20, Find("Camera").transform.position.x);
    }

    [Fact]
    public void ScoreLabelsFollowTheScore()
    {
        Do("click Play", "click Level1", "set score 12", "wait 0.02");
        var texts = (TextManager)Find("Texts").GetComponent(typeof(TextManager));
        Assert.Equal(("12", "Score: 12"), (texts.levelscore.text, texts.endscore.text));
    }

    [Fact]
    public void PassedLevelShowsStarsAndSavesProgress()
    {
        Pass(20);
        // Level1 is build index 2, so the thresholds are 10, 20 and 30; a score of 20 reaches C1
        // and C2 but not C3.
        Assert.Equal((10, 20, 30), (Globals.OneStar, Globals.TwoStar, Globals.ThreeStar));
        Assert.Contains("sound: pass\nad: interstitial requested", output.ToString());
        Shown(true, "PassText", "C1", "C2", "next", "menu", "replay");
        Shown(false, "C3", "ScoreText");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void ReplayResetsAndAScoreBelowAThresholdEarnsNoStar()
    {
        Pass(20);
        // Engine.Click runs no frame, so the reset is seen before the next frame sets the
        // thresholds again; 19 then stays below the second threshold of 20.
        Engine.Click(Find("replay"));
        Assert.Equal(0, Globals.score + Globals.OneStar + Globals.TwoStar + Globals.ThreeStar);
        Do("wait 0.02");
        Assert.Equal((10, 20, 30), (Globals.OneStar, Globals.TwoStar, Globals.ThreeStar));
        Do("set score 19", "set LevelCompleted 1", "wait 3");
        Shown(true, "C1");
        Shown(false, "C2");
    }

    [Fact]
    public void ProgressIsSavedOnlyWhenItRises()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Host.Start();
        Pass(0);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void FailedLevelShowsTheFailScreenAndSavesNothing()
    {
        Do("click Play", "click Level1", "set LevelCompleted 2", "wait 2");
        Assert.Contains("sound: fail\nad: interstitial requested", output.ToString());
        Shown(true, "FailText", "menu", "replay");
        Shown(false, "next", "PassText");
        Assert.Equal(0, PlayerPrefs.GetInt("LevelsUnlocked"));
    }
}
