using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, as they do in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that the example builds, through the engine stand-in's frames,
// button presses and contacts.
public class GameTests
{
    /// <summary>
    /// Boot lands on MainMenu and Play brings in GameScene through Scenes.Build; one frame then
    /// runs Start on its scripts before the test acts.
    /// </summary>
    static Scenes EnterGameScene()
    {
        Engine.Boot(Scenes.BuildList, Scenes.Build);
        Scenes.Menu.Play();
        Engine.Frame();
        return Scenes.Game;
    }

    /// <summary>
    /// Delivers OnTriggerEnter2D to the scripts on both objects, the first object's scripts first.
    /// </summary>
    static void Touch(GameObject a, GameObject b) => Engine.Contact(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>());

    /// <summary>
    /// A press lasts one frame, so the frame runs at once to let the scripts see GetButtonDown.
    /// </summary>
    static void Fire()
    {
        Engine.Press("Fire1");
        Engine.Frame();
    }

    /// <summary>
    /// Compares x and y only, each rounded to three decimals, so float drift from turning does not
    /// fail a test.
    /// </summary>
    static void Near(float x, float y, Vector3 v)
    {
        Assert.Equal(x, v.x, 3);
        Assert.Equal(y, v.y, 3);
    }

    static int[] Slots(Scenes game) => game.Player.GetComponent<Tri>().collectedNumbers;

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        Scenes game = EnterGameScene();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // Time is zeroed before each load to show that MainMenu and LoadLevelNumber put it back to
        // 1; LoadLevelNumber(3) lands on build index 3, Stage3.
        Time.timeScale = 0;
        game.Transitions.MainMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Scenes.Menu.LoadLevelNumber(3);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        Scenes.Menu.Quit();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PauseShowsThePanelAndStopsTimeUntilResume()
    {
        Scenes game = EnterGameScene();
        // One frame with Pause held shows the panel and stops time; Resume undoes both without a
        // frame.
        Engine.Press("Pause");
        Engine.Frame();
        Assert.True(game.Panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.Transitions.Resume();
        Assert.False(game.Panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseIsIgnoredInMainMenu()
    {
        Engine.Boot(Scenes.BuildList, Scenes.Build);
        // This first frame starts the menu's scripts, so the Pause of the next frame reaches
        // started scripts and still leaves time running.
        Engine.Frame();
        Engine.Press("Pause");
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Fire1LaunchesFromRestAlongTheTriangleAndNotWhileMoving()
    {
        Scenes game = EnterGameScene();
        // From rest at 0 degrees, Fire1 gives the triSpeed of 10 set in MakePlayer straight up,
        // (0, 10); a second Fire1 while moving leaves that velocity unchanged.
        Fire();
        Near(0, 10, game.Player.GetComponent<Rigidbody2D>().velocity);
        Fire();
        Near(0, 10, game.Player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void CircleTurnsUnlessPausedAndDocksThePlayerToLeaveAlongTheTurn()
    {
        Scenes game = EnterGameScene();
        Transform player = game.Player.transform, circle = game.Circle.transform;
        // The player arrives moving; docking must zero its velocity and seat it unturned, 1.5
        // above the circle's centre at (0, 0), as the circle's child.
        Fire();
        Touch(game.Player, game.Circle);
        Near(0, 0, game.Player.GetComponent<Rigidbody2D>().velocity);
        Near(0, 1.5f, player.position);
        Assert.Equal(0, player.eulerAngles.z);
        Assert.Same(circle, player.parent);

        float docked = circle.eulerAngles.z;
        // A paused frame skips FixedUpdate, so the circle's angle must not change.
        Time.timeScale = 0;
        Engine.Frame();
        Assert.Equal(docked, circle.eulerAngles.z);
        Time.timeScale = 1;
        // Eight running frames at the circle's rotateSpeed of 5 turn it 40 degrees, and the docked
        // player turns with it.
        for (int i = 0; i < 8; i++) Engine.Frame();
        Assert.Equal(docked + 40, circle.eulerAngles.z, 3);
        Assert.Equal(40, player.eulerAngles.z, 3);
        Fire();
        // Read after Fire, so any turn during the launch frame counts; turning (0, 10) by t gives
        // (-10 sin t, 10 cos t), e.g. (-7.07, 7.07) at 45 degrees.
        float turn = (circle.eulerAngles.z - docked) * MathF.PI / 180;
        Assert.False(player.parent);
        Near(-10 * MathF.Sin(turn), 10 * MathF.Cos(turn), game.Player.GetComponent<Rigidbody2D>().velocity);
    }

    /// <summary>
    /// direction 0 to 3 points up, right, down, left; the player docks 1.5 from the square's centre
    /// at (8, 0) on that side and launches at 10 along it, e.g. direction 2 gives (8, -1.5) and (0,
    /// -10).
    /// </summary>
    [Theory]
    [InlineData(1, 1, 0)]
    [InlineData(2, 0, -1)]
    [InlineData(3, -1, 0)]
    [InlineData(0, 0, 1)]
    public void SquareSetsThePlayerBesideItFacingItsDirection(int direction, int dx, int dy)
    {
        Scenes game = EnterGameScene();
        JsonUtility.FromJsonOverwrite("{\"direction\": " + direction + "}", game.Square.GetComponent<Square>());
        Fire();
        Touch(game.Player, game.Square);
        Rigidbody2D body = game.Player.GetComponent<Rigidbody2D>();
        Near(0, 0, body.velocity);
        Near(8 + 1.5f * dx, 1.5f * dy, game.Player.transform.position);
        Fire();
        Near(10 * dx, 10 * dy, body.velocity);
    }

    [Fact]
    public void NumbersBounceBetweenTheirOffsets()
    {
        Engine.Boot(Scenes.BuildList, Scenes.Build);
        Scenes.Menu.Play();
        GameObject one = Scenes.Game.Numbers[0];
        // No frame has run yet, so these values are in place before the script gets any message;
        // Number 1 sits at (3, 4) with movementOffsetY 0.5, giving (2 + 2t, 3.5 + t), e.g. (3.2,
        // 4.1) at t 0.6.
        JsonUtility.FromJsonOverwrite("{\"movementOffsetX\": 1, \"bounceSpeed\": 30}", one.GetComponent<Numbers>());
        // Time.time * 30 runs 0, 0.6, 1.2, 1.8 over the frames: PingPong gives 0, 0.6, 0.8, 0.2.
        foreach (float t in new[] { 0, 0.6f, 0.8f, 0.2f })
        {
            Engine.Frame();
            Near(2 + 2 * t, 3.5f + t, one.transform.position);
        }
    }

    [Fact]
    public void NumbersAreCollectedInOrderAndTheLastEndsTheStage()
    {
        Scenes game = EnterGameScene();
        int[] slots = Slots(game);
        for (int n = 1; n <= 3; n++) Touch(game.Player, game.Numbers[n - 1]);
        Assert.Equal(new[] { 0, 1, 2, 3, 0, 0, 0, 0, 0, 0 }, slots);
        Assert.False(game.Numbers[0]);
        // The stage changes only on the next frame, which loads build index 2, Stage2.
        Engine.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void NumberTakenOutOfOrderIsLeftAlone()
    {
        Scenes game = EnterGameScene();
        // Number 2 before 1 is refused; after 1 is taken, number 3 is refused too while slot 2 is
        // empty, and both refused objects remain.
        Touch(game.Player, game.Numbers[1]);
        Assert.Equal(0, Slots(game)[2]);
        Touch(game.Player, game.Numbers[0]);
        Touch(game.Player, game.Numbers[2]);
        Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0, 0, 0, 0 }, Slots(game));
        Assert.True(game.Numbers[1] && game.Numbers[2]);
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(6, 7)]
    [InlineData(7, 0)]
    public void StageFinishedLoadsTheNextSceneThenThx4PThenTheMenu(int index, int next)
    {
        int loads = 0;
        // The builder only counts loads: those of Boot, of the test and of StageFinished make 3.
        // Index 6 goes to 7, Thx4P, and 7 wraps to 0, MainMenu.
        Engine.Boot(Scenes.BuildList, s => loads++);
        SceneManager.LoadScene(index);
        new GameObject().AddComponent<SceneTransitions>().StageFinished();
        Assert.Equal(next, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, loads);
    }

    [Fact]
    public void SoundPlaysOnNumberOneOrWhenThePreviousSlotIsFilled()
    {
        Scenes game = EnterGameScene();
        AudioSource sound = game.Player.GetComponent<AudioSource>();
        // Number 2 first plays nothing and number 1 plays; after a frame clears isPlaying, number
        // 2 plays because slot 1 is now filled.
        Touch(game.Player, game.Numbers[1]);
        Assert.False(sound.isPlaying);
        Touch(game.Player, game.Numbers[0]);
        Assert.True(sound.isPlaying);
        Engine.Frame();
        Touch(game.Player, game.Numbers[1]);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void TouchingBoundsReloadsTheStage()
    {
        Scenes game = EnterGameScene();
        // Time is stopped to show that the reload sets timeScale back to 1.
        Time.timeScale = 0;
        Touch(game.Player, game.Bounds);
        // The Tri is removed at contact; the reload waits for the next frame, which builds a fresh
        // GameScene whose new Player has its own Tri while the old object is dead.
        Assert.Null(game.Player.GetComponent<Tri>());
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.False(game.Player);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player").GetComponent<Tri>());
    }

    [Fact]
    public void HudShowsAndLogsAllTenSlots()
    {
        Scenes game = EnterGameScene();
        Touch(game.Player, game.Numbers[0]);
        // Output is captured only around the frame, where the slot line is logged.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Frame();
        Console.SetOut(console);
        // Two leading spaces, then all ten slots, with slot 1 holding 1 once number 1 is taken.
        Assert.Equal("  0 1 0 0 0 0 0 0 0 0", game.Hud.GetComponent<Text>().text);
        Assert.Contains("  0 1 0 0 0 0 0 0 0 0", log.ToString());
    }

    [Fact]
    public void Thx4PReturnsToTheMenuOnlyOnceSlotTwoIsFilled()
    {
        Engine.Boot(Scenes.BuildList, Scenes.Build);
        // Thx4P is resolved by name to index 7 and loads empty, so the test builds a player and a
        // thanks object itself and starts them with one frame.
        SceneManager.LoadScene("Thx4P");
        GameObject player = Scenes.MakePlayer(0, 0), thanks = Scenes.Thing("Untagged", 0, 2, 1);
        thanks.AddComponent<Thx4P>();
        Engine.Frame();
        // With slot 2 empty the touch keeps Thx4P; once slot 2 holds 2, the same touch returns to
        // MainMenu.
        Touch(player, thanks);
        Assert.Equal("Thx4P", SceneManager.GetActiveScene().name);
        player.GetComponent<Tri>().collectedNumbers[2] = 2;
        Touch(player, thanks);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
