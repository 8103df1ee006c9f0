// The host: plays the engine's part. It fills each scene with the project's scripts, loads build
// index 0, runs frames and reads typed commands (click, wait, set, show) from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Seconds per frame: every command advances time in steps of this size, so "wait 3" runs 150
    /// frames and a click adds one.
    /// </summary>
    const float frame = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// LoadLevel only queues index 0; the Frame after it swaps the scene in, calls Fill and runs
    /// the new scripts' Awake and Start, so the menu is ready once Start returns.
    /// </summary>
    public static void Start()
    {
        Application.levels = new[] { "MainMenu", "LevelSelect", "Level1", "Level2" };
        Application.Fill = Fill;
        Application.LoadLevel(0);
        Engine.Frame(frame);
    }

    public static void Fill(int scene)
    {
        var open = new Sprite { name = "open" };
        if (scene == 0)
        {
            new GameObject("Music") { tag = "Music" }.AddComponent<MusicLooper>();
            new GameObject("Prefs").AddComponent<GetPrefs>();
            new GameObject("Play").AddComponent<LoadSelect>();
        }
        else if (scene == 1)
        {
            new GameObject("Back").AddComponent<BackToMenu>();
            // Level N is at build index N + 1, and its icon is unlocked from N on.
            for (var number = 1; number <= 2; number++)
            {
                var icon = new GameObject("Level" + number);
                icon.AddComponent<LoadLevel>().scenenumber = number + 1;
                icon.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "locked" };
                var locked = icon.AddComponent<Locked>();
                locked.number = number;
                locked.spriteImage = open;
            }
        }
        else
        {
            var camera = new GameObject("Camera");
            camera.AddComponent<Pan>().pointB = new Vector3(20, 0, 0);
            new GameObject("SpeedUp").AddComponent<SpeedUpPan>();
            var stars = new GameObject("Stars").AddComponent<StarScores>();
            // Thresholds grow with the level: Level1 at index 2 needs 10, 20 and 30, Level2 at
            // index 3 needs 20, 40 and 60.
            stars.OneStarScore = (scene - 1) * 10;
            stars.TwoStarScore = (scene - 1) * 20;
            stars.ThreeStarScore = (scene - 1) * 30;
            var manager = new GameObject("Manager");
            var levelManager = manager.AddComponent<LevelManager>();
            manager.AddComponent<AudioSource>();
            levelManager.clippers = new[] { new AudioClip { name = "pass" }, new AudioClip { name = "fail" } };
            levelManager.Cammy = camera.AddComponent<Camera>();
            // Every public Transform field of LevelManager gets a new object named after it, so
            // the field next is reached by "click next"; only ScoreText and ScoreMesh start
            // active, and the rest stay hidden, unclickable and unlisted until activated.
            foreach (var field in typeof(LevelManager).GetFields().Where(f => f.FieldType == typeof(Transform)))
                field.SetValue(levelManager, new GameObject(field.Name) { active = field.Name is "ScoreText" or "ScoreMesh" }.transform);
            levelManager.next.gameObject.AddComponent<NextLevel>();
            levelManager.menu.gameObject.AddComponent<Menu>();
            levelManager.replay.gameObject.AddComponent<Restart>();
            var texts = new GameObject("Texts").AddComponent<TextManager>();
            texts.levelscore = levelManager.ScoreText.gameObject.AddComponent<Text>();
            texts.endscore = levelManager.EndScore.gameObject.AddComponent<Text>();
        }
    }

    public static void Run(string line)
    {
        // An empty line gives no first word, so no case matches and the line is ignored; a command
        // missing its argument throws when words[1] is read.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var globals = typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static);
        switch (words.FirstOrDefault())
        {
            case "click":
                // Only active objects can be clicked; a name with no such object prints a notice
                // and still runs the frame, as a click does, so a level load it queues takes
                // effect before the next command.
                var target = Engine.Objects.FirstOrDefault(o => o.active && o.name == words[1]);
                if (target == null)
                    Console.WriteLine("no " + words[1]);
                else
                    Engine.Click(target);
                Engine.Frame(frame);
                break;
            case "wait":
                // Seconds become whole frames by rounding the quotient: "wait 0.3" gives 15
                // frames, "wait 2.5" 125; Math.Round rounds halves to even, so "wait 0.01" gives
                // 0.5, rounded to 0, and runs none.
                for (var n = Math.Round(double.Parse(words[1]) / frame); n > 0; n--)
                    Engine.Frame(frame);
                break;
            case "set":
                // The field must exist and hold an int, or First or SetValue throws.
                globals.First(f => f.Name == words[1]).SetValue(null, int.Parse(words[2]));
                break;
            case "show":
                Console.WriteLine("in " + Application.levels[Application.loadedLevel]);
                foreach (var o in Engine.Objects.Where(o => o.active))
                    Console.WriteLine($"  {o.name} {o.transform.position}"
                        + (o.GetComponent(typeof(Text)) is Text text ? $" \"{text.text}\"" : "")
                        + (o.GetComponent(typeof(SpriteRenderer)) is SpriteRenderer r ? " " + r.sprite.name : ""));
                Console.WriteLine(string.Join(" ", globals.Select(f => f.Name + "=" + f.GetValue(null))));
                break;
        }
    }
}
