// The start: builds the scenes in code, as the engine's loader would, and plays frames on typed commands.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Game
{
    /// <summary>
    /// The game-over panel of the current GamePlay scene, replaced on each load; it is null until
    /// GamePlay first loads, which is why Run tests the player before reading it.
    /// </summary>
    static GameObject panel;

    // Sets private [SerializeField] fields, as the engine's loader does.
    static T Set<T>(T target, params (string field, object value)[] fields)
    {
        // A name not declared on T gives null from GetField, so SetValue then throws.
        foreach (var (field, value) in fields) typeof(T).GetField(field, Engine.Members).SetValue(target, value);
        return target;
    }

    /// <summary>
    /// Places the object at x 4 and the given height; it is not added to the scene by this.
    /// </summary>
    static GameObject Make(float y, string tag, params Component[] components) =>
        new GameObject(components) { tag = tag, transform = { position = new Vector3(4, y, 0) } };

    public static void Setup()
    {
        // Scenes are stored as factories, so each load builds fresh objects and scripts.
        Engine.scenes["mainMenu"] = () => new[] { new GameObject(new menuControl()) };
        Engine.scenes["GamePlay"] = () =>
        {
            var audio = new AudioSource();
            // The player is handed the same AudioSource that sits on its own object.
            var player = Set(new playerController { boundForce = 4, scoretext = new Text(), lastScore = new Text(), bestScoreText = new Text() },
                ("audio", audio), ("flying", new AudioClip { name = "flying" }), ("dieClip", new AudioClip { name = "die" }));
            panel = new GameObject { activeSelf = false };
            return new[]
            {
                new GameObject(new Rigidbody2D(), new Animator(), audio, player),
                panel,
                new GameObject(Set(new gamecontroll(), ("gameoverPanel", panel))),
                Make(0, null, new NewBehaviourScript { pipe = Make(0, "pipe", new movePipe { speed = 2 }) }),
                Make(-4, null, new intanground { ground = Make(0, "ground", new moveGround { speed = 2 }) }),
                Make(-5, null, new plant { plante = Make(0, "plant", new plant2 { speed = 0.5f }) }),
            };
        };
        SceneManager.LoadScene("mainMenu");
    }

    /// <summary>
    /// Spawners have a null tag, so only spawned copies are counted.
    /// </summary>
    static int Count(string tag) => Engine.objects.Count(o => o.tag == tag);

    public static string Run(string line)
    {
        // An empty line gives one empty word and falls to the help text; a doubled space makes an
        // empty word too, so "wait  1" is rejected.
        var words = line.Trim().Split(' ');
        var player = Object.FindObjectOfType<playerController>();
        // Restart and Menu are on the game-over panel.
        var buttons = player != null && panel.activeSelf ? gamecontroll.instance : null;
        switch (words[0])
        {
            // Outside the menu no menuControl exists, so play does nothing.
            case "play": Object.FindObjectOfType<menuControl>()?.PlayButton(); break;
            case "restart": buttons?.RestartButton(); break;
            case "menu": buttons?.MenuButton(); break;
            case "flap": player?.FlapButton(); break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out var seconds):
                // 0.5 s gives 25 frames; a time under half a step, or a negative one, runs none.
                for (var frames = System.MathF.Round(seconds / Engine.fixedStep); frames > 0; frames--) Engine.Frame();
                break;
            case "hit" when words.Length == 2 && player != null:
                // Fakes a collision with a new object carrying the typed tag and calls the
                // player's handler by name.
                Engine.Call(player, "OnCollisionEnter2D", new Collision2D { gameObject = new GameObject { tag = words[1] } });
                break;
            default: return "commands: play, restart, menu, flap, wait SECONDS, hit TAG";
        }
        // Looks the player up again, as play, restart or menu may have loaded another scene; null
        // means the menu is showing.
        if ((player = Object.FindObjectOfType<playerController>()) == null) return "scene: mainMenu";
        var bird = player.transform;
        // Tilt is the stored z angle rounded to a whole number.
        return $"scene: GamePlay | bird y {bird.position.y:0.00} tilt {bird.rotation.eulerAngles.z:0} | score '{player.scoretext.text}'"
            + $" | pipes {Count("pipe")} ground {Count("ground")} plants {Count("plant")} | game over {(panel.activeSelf ? "shown" : "hidden")}"
            + $" | last '{player.lastScore.text}' best '{player.bestScoreText.text}'";
    }

    static void Main()
    {
        Setup();
        // First the list of commands, then the screen after each command typed.
        for (var line = "help"; line != null; line = System.Console.ReadLine()) System.Console.WriteLine(Run(line));
    }
}
