using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, played on the example's scenes through the stand-in's frames.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scenes.Play();
        Engine.Frame();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Engine.step); frame++)
            Engine.Frame();
    }

    // Starts the game from the menu and runs its first frame.
    static PlayerManager StartGame()
    {
        Find<MainMenu>("MainMenu").startGame();
        Engine.Frame();
        Engine.Frame();
        return Find<PlayerManager>("Ship");
    }

    static void Hit(string name) => Engine.Contact(GameObject.Find("Ship"), GameObject.Find(name));

    static void Keys(params string[] lines)
    {
        foreach (string[] words in lines.Select(line => line.Split(' ')))
        {
            if (words[0] == "press")
                Engine.Press(words[1]);
            else
                Engine.Release(words[1]);
            Engine.Frame();
        }
    }

    string[] Lines(string prefix) => output.ToString().Split('\n').Select(line => line.Trim())
        .Where(line => line.StartsWith(prefix)).Select(line => line.Substring(prefix.Length)).ToArray();

    static float Volume()
    {
        Scenes.mixer.GetFloat("volume", out float volume);
        return volume;
    }

    static Color ShieldColor() => Find<Renderer>("Shield").material.GetColor("ShieldColor");

    [Fact]
    public void MenuSetsTheSavedVolumeOrHalfAndStartsTheGame()
    {
        Assert.Equal(-6.02, Volume(), 2);
        PlayerPrefs.SetFloat("VolumeLevel", 0.1f);
        Scenes.Play();
        Engine.Frame();
        Assert.Equal(-20, Volume(), 3);
        StartGame();
        Assert.Equal(("Game", 1), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void QuitLogsAndQuitsFromMenuAndCredits()
    {
        int quits = 0;
        Action quit = () => quits++;
        Application.quitting += quit;
        Find<MainMenu>("MainMenu").quitGame();
        SceneManager.LoadScene(2);
        Engine.Frame();
        Find<credits>("Credits").quitGame();
        Application.quitting -= quit;
        Assert.Equal(2, quits);
        Assert.Equal(2, Lines("Quit").Length);
    }

    [Fact]
    public void VolumeIsShownSavedAndSetInDecibels()
    {
        Assert.Equal(0.5f, Find<Slider>("Volume").value);
        Find<OptionsMenu>("Options").SetVolume(0.3f);
        Assert.Equal(-10.46, Volume(), 2);
        StartGame();
        Assert.Equal(0.3f, Find<Slider>("VolumeSlider").value);
        Find<VolumeSlider>("Volume").SetVolume(0.1f);
        Assert.Equal((0.1f, -20.0), (PlayerPrefs.GetFloat("VolumeLevel"), Math.Round(Volume(), 3)));
    }

    [Fact]
    public void VolumeSliderLogsWhenItsSliderIsMissing()
    {
        Find<MainMenu>("MainMenu").startGame();
        Engine.Frame();
        GameObject.Find("VolumeSlider").name = "Slider";
        Engine.Frame();
        SceneManager.LoadScene(1);
        Engine.Frame();
        GameObject.Find("VolumeSlider").name = "Slider";
        GameObject.Find("Score").name = "VolumeSlider";
        Engine.Frame();
        Assert.Equal(new[] { "Could not find an active GameObject named VolumeSlider!", "[VolumeSlider] - Does not contain a Slider Component!" }, Lines("Error: "));
    }

    [Fact]
    public void ScreenModesAreListedAndChanged()
    {
        TMP_Dropdown dropdown = Find<TMP_Dropdown>("Resolution");
        Assert.Equal(new[] { "1280 x 720 60Hz", "1920 x 1080 60Hz", "1920 x 1080 144Hz" }, dropdown.options.Select(option => option.text));
        // The current size is listed at two rates: the last of them is chosen.
        Assert.Equal(2, dropdown.value);
        Find<OptionsMenu>("Options").SetResolution(0);
        Find<OptionsMenu>("Options").SetFullscreen(false);
        Assert.Equal((1280, 720, false), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreen));
    }

    [Fact]
    public void KeysSteerAndPoseTheShip()
    {
        PlayerManager player = StartGame();
        Rigidbody body = player.GetComponent<Rigidbody>();
        Engine.Press("d");
        Engine.Press("s");
        Engine.Frame();
        Assert.True(player.playerMovingRight && player.playerMovingDown);
        Vector3 before = body.velocity;
        Engine.Frame();
        // One step: right xForce*dt, down gForce, gravity and downForce, forward zForce*dt*dt.
        Assert.Equal(new Vector3(0.4f, -(10 + 9.81f + 30) * 0.02f, 0.4f), body.velocity - before);
        Keys("release d", "release s");
        Assert.False(player.playerMovingRight || player.playerMovingDown);
        Assert.Equal(new[] { "goRight", "goDownRight", "goDown", "goNeutral" }, Lines("Glider: animation trigger "));
    }

    [Fact]
    public void PoseFollowsOverlappingKeysAndReleases()
    {
        StartGame();
        Keys("press right", "press left", "release left", "press down", "release right", "press a", "press d", "release down");
        Assert.Equal(new[] { "goRight", "goNeutral", "goRight", "goDownRight", "goDown", "goDownLeft", "goDownRight", "goNeutral" },
            Lines("Glider: animation trigger "));
    }

    [Fact]
    public void RampSpeedsUpAndPosesUp()
    {
        PlayerManager player = StartGame();
        Rigidbody body = player.GetComponent<Rigidbody>();
        float speed = body.velocity.z;
        Hit("Ramp");
        Assert.Equal(1130, player.zForce, 2);
        Assert.Equal(speed + (500 + 1130) * 0.02f, body.velocity.z, 3);
        Assert.True(player.hitRampSFX.isPlaying);
        Assert.Equal(new[] { "goUp" }, Lines("Glider: animation trigger "));
    }

    [Fact]
    public void PickupGivesATimedShield()
    {
        PlayerManager player = StartGame();
        Shields shields = Find<Shields>("Shield");
        Timer timer = Find<Timer>("TimerBar");
        Hit("Item");
        Engine.Frame();
        Assert.Equal(1050, player.zForce, 2);
        Assert.True(player.hitItemSFX.isPlaying && player.enableSmashing && timer.timerBar.enabled);
        Assert.Equal((1, 3f), (shields.shieldLevel, timer.maxTime));
        Assert.Equal(new Color(120 / 255f, 166 / 255f, 164 / 255f, 0), ShieldColor());
        Assert.Equal(1 - 0.02 / 3, timer.timerBar.fillAmount, 4);
        Run(1.9f);
        Assert.Equal(new[] { "activateShield" }, Lines("Shield: animation trigger "));
        Run(0.2f);
        Assert.Equal(new[] { "activateShield", "blinkShield" }, Lines("Shield: animation trigger "));
        Run(1);
        Assert.False(timer.timerBar.enabled || player.enableSmashing);
        Assert.True(shields.shieldsOffSFX.isPlaying);
        Assert.Equal(new[] { "activateShield", "blinkShield", "deactivateShield" }, Lines("Shield: animation trigger "));
    }

    [Fact]
    public void RepeatPickupsRaiseTheLevelAndRestoreTheFullTime()
    {
        StartGame();
        Shields shields = Find<Shields>("Shield");
        Timer timer = Find<Timer>("TimerBar");
        Hit("Item");
        Run(1);
        Hit("Item");
        Assert.Equal((2, 3f), (shields.shieldLevel, timer.timeLeft));
        Assert.Equal(new Color(66 / 255f, 69 / 255f, 115 / 255f, 0), ShieldColor());
        for (int pickup = 3; pickup <= 6; pickup++)
            Hit("Item");
        Assert.Equal((6, 10f, 10f), (shields.shieldLevel, timer.maxTime, timer.timeLeft));
        Assert.Equal(new Color(191 / 255f, 242 / 255f, 243 / 255f, 0), ShieldColor());
    }

    [Fact]
    public void ObstacleWithoutShieldEndsTheRunAndRestarts()
    {
        PlayerManager player = StartGame();
        Rigidbody body = player.GetComponent<Rigidbody>();
        Run(0.5f);
        Hit("Obstacle");
        Assert.False(Find<ParticleSystem>("LeftExhaust").isPlaying || Find<ParticleSystem>("RightExhaust").isPlaying);
        Assert.True(player.hitObstacleSFX.isPlaying && player.zForce < 0 && !body.useGravity);
        Assert.Equal(new[] { "dissolve" }, Lines("Glider: animation trigger "));
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, body.constraints);
        Vector3 at = player.transform.position;
        Run(0.5f);
        Assert.Equal((at.x, at.y), (player.transform.position.x, player.transform.position.y));
        Assert.Single(Lines("GameOver"));
        Run(0.52f);
        PlayerManager fresh = Find<PlayerManager>("Ship");
        Assert.NotSame(player, fresh);
        Assert.Equal((1000f, false, "Game"), (fresh.zForce, Find<Timer>("TimerBar").timerBar.enabled, SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void AfterACrashContactsAndKeysAreIgnoredAndGameOverIsLoggedOnce()
    {
        PlayerManager player = StartGame();
        Hit("Obstacle");
        float zForce = player.zForce;
        Hit("Ramp");
        Hit("Item");
        Hit("Obstacle");
        Keys("press d");
        Find<GameManager>("GameManager").EndGame();
        Assert.Equal((zForce, false, false), (player.zForce, player.playerMovingRight, player.enableSmashing));
        Assert.Equal(new[] { "dissolve" }, Lines("Glider: animation trigger "));
        Assert.Single(Lines("GameOver"));
    }

    [Fact]
    public void ShieldSmashesAnObstacle()
    {
        PlayerManager player = StartGame();
        Rigidbody body = player.GetComponent<Rigidbody>();
        Hit("Item");
        float speed = body.velocity.z;
        Hit("Obstacle");
        Assert.Equal(1050 * 0.85, player.zForce, 2);
        Assert.Equal(speed - 1050 * 0.85f * 0.28f * 0.02f, body.velocity.z, 3);
        Assert.True(player.smashObstacleSFX.isPlaying);
        Assert.Equal(new[] { "obstacleNomore" }, Lines("Obstacle: animation plays "));
        Assert.Empty(Lines("GameOver"));
    }

    [Fact]
    public void AlwaysSmashSmashesWithoutAShield()
    {
        PlayerManager player = StartGame();
        player.alwaysSmash = true;
        Hit("Obstacle");
        Assert.Equal((850f, false), ((float)Math.Round(player.zForce, 2), player.noInteractions));
    }

    [Fact]
    public void StepLiftsTheShipAndBoundarySounds()
    {
        PlayerManager player = StartGame();
        float height = player.transform.position.y;
        Hit("Step");
        Assert.Equal(height + 0.3, player.transform.position.y, 4);
        Hit("Boundry");
        Assert.True(player.hitBoundrySFX.isPlaying);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        StartGame();
        Keys("press escape");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PassedSlicesMoveToTheFarEnd()
    {
        StartGame();
        Func<float[]> slices = () => Enumerable.Range(0, 3).Select(i => GameObject.Find($"Slice{i}(Clone)").transform.position.z).ToArray();
        Assert.Equal(new[] { 0f, 100, 200 }, slices());
        Hit("Slice1(Clone)");
        Hit("Slice0(Clone)");
        Assert.Equal(new[] { 400f, 300, 200 }, slices());
    }

    [Fact]
    public void HudShowsTheScoreAndTheClock()
    {
        PlayerManager player = StartGame();
        Run(1);
        Assert.Equal(((int)MathF.Round(player.transform.position.z)).ToString(), Find<TextMeshProUGUI>("Score").text);
        TextMeshProUGUI clock = Find<TextMeshProUGUI>("Clock");
        Assert.Equal(DateTime.Now.ToString("HH:mm"), clock.text);
        clock.text = "";
        Run(1);
        Assert.Equal(DateTime.Now.ToString("HH:mm"), clock.text);
    }

    [Fact]
    public void FollowersKeepToTheShipAndTheGliderPitches()
    {
        PlayerManager player = StartGame();
        Func<double> pitch = () => 2 * Math.Asin(GameObject.Find("Glider").transform.rotation.x) * 180 / Math.PI;
        Run(0.5f);
        Vector3 ship = player.transform.position;
        Assert.Equal(ship + new Vector3(0, 3, -8), GameObject.Find("Camera").transform.position);
        Assert.Equal(ship + new Vector3(0, -0.5f, 0), GameObject.Find("Hover").transform.position);
        Assert.Equal(ship.z, GameObject.Find("Ground").transform.position.z);
        Assert.Equal(25, pitch(), 3);
        player.GetComponent<Rigidbody>().velocity.y = 5;
        Engine.Frame();
        Assert.Equal(0, pitch(), 3);
        float[] bob = new float[60];
        for (int frame = 0; frame < bob.Length; frame++, Engine.Frame())
            bob[frame] = GameObject.Find("HoverBob").transform.position.y - player.transform.position.y + 0.5f;
        Assert.All(bob, height => Assert.InRange(height, -0.0001f, 0.2501f));
        Assert.InRange(bob.Max() - bob.Min(), 0.2f, 0.2501f);
    }

    [Fact]
    public void SceneryMovesSwingsTurnsAndZips()
    {
        StartGame();
        Transform obstacle = GameObject.Find("Obstacle").transform;
        float[] swing = new float[300];
        for (int frame = 0; frame < swing.Length; frame++)
        {
            Engine.Frame();
            swing[frame] = obstacle.position.x;
        }
        Assert.All(swing, x => Assert.InRange(x, 0, 4));
        Assert.True(swing.Max() > 3.9f);
        // 6.02 s at 2 a second: to the far end, 10 ahead, in 5 s, then 2 back.
        Assert.Equal(157.96, GameObject.Find("MovingPlatform").transform.position.z, 1);
        Assert.Equal(Math.Sin(90 * 6.02 / 2 * Math.PI / 180), GameObject.Find("RotatingPlatform").transform.rotation.y, 3);
        Hit("Sphere");
        Assert.Equal(new[] { "sphereZip" }, Lines("Sphere: animation plays "));
    }

    [Fact]
    public void FinishLoadsTheCredits()
    {
        StartGame();
        Find<nextLevel>("Finish").loadNextLevel();
        Engine.Frame();
        Assert.Equal(("Credits", 2), (SceneManager.GetActiveScene().name, SceneManager.GetActiveScene().buildIndex));
    }
}
