/*
 * Each test drives the game only through Game.Run commands, starting from the main menu that Setup
 * loads. It checks the returned screen line, component positions and velocities, and the console
 * lines the stubs print for sounds, animations and ads. The constructor points the console at a
 * StringWriter before Setup, so every printed line lands in output. Time and PlayerPrefs are
 * static and are not reset between tests, so tests that assert a best score set it to 0 first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: tests that share the engine's statics must not run at once.
public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        System.Console.SetOut(output);
        Game.Setup();
    }

    static T Find<T>() => Object.FindObjectOfType<T>();
    static Vector3 At<T>() where T : Component => Find<T>().transform.position;
    static Rigidbody2D Body => Find<Rigidbody2D>();

    /// <summary>
    /// Runs the commands in turn and keeps only the last screen; with no commands it gives an empty
    /// string.
    /// </summary>
    static string Run(params string[] commands) => commands.Aggregate("", (screen, command) => Game.Run(command));

    [Fact]
    public void PlayStartsALiveRun()
    {
        Assert.Contains("GamePlay | bird y 0.00 tilt 0 | score '' | pipes 0 ground 0 plants 0 | game over hidden", Run("play"));
        // Half a second is 25 fixed steps of gravity, so the bird has left y 0.
        Assert.DoesNotContain("bird y 0.00", Run("wait 0.5"));
    }

    [Fact]
    public void FlapLiftsInTheNextFixedStepAndScores()
    {
        Run("play", "flap");
        // The flap has not yet reached the body, because no frame has run since.
        Assert.Equal(0, Body.velocity.y);
        Assert.Contains("score '1'", Run("wait 0.02"));
        // Expected is boundForce 4 less one step of gravity, 9.81 × 0.02 = 0.1962, so 3.8038.
        Assert.Equal(4 - 9.81f * Engine.fixedStep, Body.velocity.y, 4);
        Assert.Contains("sound: flying", output.ToString());
        Assert.Contains("score '2'", Run("flap", "wait 0.02", "hit pipe", "flap", "wait 0.1"));
    }

    [Fact]
    public void TiltFollowsVerticalSpeed()
    {
        Assert.Contains("tilt 48 ", Run("play", "flap", "wait 0.02"));
        Assert.Contains("tilt -45 ", Run("wait 2"));
        Body.velocity = new Vector2(0, 0);
        Assert.Contains("tilt 0 ", Run("wait 0.02"));
    }

    [Fact]
    public void PipesSpawnEveryThreeToFiveSecondsAndMoveLeft()
    {
        var waited = 0.02f;
        // Each check runs one frame, so waited starts at one step; the 6-second cap ends the loop
        // if no pipe ever comes.
        for (Run("play"); Run("wait 0.02").Contains("pipes 0") && waited < 6;) waited += 0.02f;
        Assert.InRange(waited, 2.99f, 5.03f);
        var pipe = At<movePipe>();
        Assert.Equal(Find<NewBehaviourScript>().pipe.transform.position.x, pipe.x);
        Assert.InRange(pipe.y, -1.3f, 1.26f);
        // The next pipe comes 3 to 5 s after the first: none after 2.98 s, one by 5.02 s.
        Assert.Contains("pipes 1", Run("wait 2.98"));
        // 2.98 s at speed 2 moves the pipe 5.96 to the left.
        Assert.Equal(pipe.x - 2.98f * Find<movePipe>().speed, At<movePipe>().x, 3);
        Assert.Contains("pipes 2", Run("wait 2.04"));
    }

    [Fact]
    public void GroundAndPlantsSpawnOnTheirClocks()
    {
        // Ground is due at 63 steps, 1.26 s, so none shows after 62.
        Assert.Contains("ground 0 plants 0", Run("play", "wait 1.24"));
        Assert.Contains("ground 1 plants 0", Run("wait 0.02"));
        var ground = At<moveGround>();
        Assert.Equal(At<intanground>(), ground);
        Assert.Contains("ground 2 plants 0", Run("wait 1.72"));
        Assert.Equal(ground.x - 1.72f * Find<moveGround>().speed, At<moveGround>().x, 3);
        Assert.Contains("plants 1", Run("wait 0.04"));
        var plant = At<plant2>();
        Run("wait 1");
        // Plants rise by speed per second, so one second adds 0.5.
        Assert.Equal(plant.y + Find<plant2>().speed, At<plant2>().y, 3);
    }

    [Fact]
    public void HittingAPipeEndsTheRun()
    {
        PlayerPrefs.SetInt("bestScore", 0);
        // Touching a plant does not end the run; 5.5 s ensures a pipe exists to read below.
        Assert.Contains("game over hidden", Run("play", "flap", "wait 5.5", "hit plant"));
        var pipe = At<movePipe>();
        var screen = Run("hit pipe");
        Assert.Contains("game over shown | last '1' best '1'", screen);
        Assert.Contains("sound: die\nanimation: birdDie", output.ToString());
        // After death a further 5 s changes neither the screen nor the pipe.
        Assert.Equal(screen, Run("wait 5"));
        Assert.Equal(pipe, At<movePipe>());
    }

    [Fact]
    public void InterstitialIsShownAtDeath()
    {
        Assert.DoesNotContain("ad:", Run("play") + output);
        Run("hit pipe");
        Assert.Contains("ad: interstitial shown", output.ToString());
    }

    [Fact]
    public void RestartAndMenuStartAFreshRunAndKeepTheBest()
    {
        PlayerPrefs.SetInt("bestScore", 0);
        // menu is ignored while the run is alive, since Run offers the panel's buttons only while
        // the panel shows.
        Assert.Contains("GamePlay", Run("play", "flap", "wait 0.02", "flap", "wait 0.02", "menu"));
        Assert.Contains("score '' | pipes 0 ground 0 plants 0 | game over hidden", Run("hit pipe", "restart"));
        // The first run ended at 2 after two flaps, so one flap now gives last 1 while best stays
        // 2.
        Assert.Contains("game over shown | last '1' best '2'", Run("flap", "wait 0.02", "hit ground"));
        Assert.Equal("scene: mainMenu", Run("menu"));
        Assert.DoesNotContain("bird y 0.00", Run("play", "wait 0.5"));
    }
}
