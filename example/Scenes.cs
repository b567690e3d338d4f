// The build list that Unity's player would load from scene files, built in code on the engine
// stand-in, with the values the inspector holds.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    // One mixer asset, shared by all scenes.
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// Gives the display's modes and the build list, and loads scene 0.
    /// </summary>
    public static void Play()
    {
        Screen.resolutions = new[] { Mode(1280, 720, 60), Mode(1920, 1080, 60), Mode(1920, 1080, 144) };
        Screen.currentResolution = Screen.resolutions[1];
        Screen.fullScreen = true;
        Engine.Play(("Menu", Menu), ("Game", Game), ("Credits", Credits));
    }

    static Resolution Mode(int width, int height, int refreshRate) => new Resolution { width = width, height = height, refreshRate = refreshRate };

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static GameObject Scenery(string name, string tag, bool trigger, float z)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static void Menu()
    {
        Add<MainMenu>("MainMenu")._audioMixer = mixer;
        OptionsMenu options = Add<OptionsMenu>("Options");
        options._audioMixer = mixer;
        options._volumeSlider = Add<Slider>("Volume");
        options._resolutionDropdown = Add<TMP_Dropdown>("Resolution");
    }

    static void Game()
    {
        GameObject ship = new GameObject("Ship") { tag = "Player" };
        ship.transform.position = new Vector3(0, 1, 0);
        Rigidbody body = ship.AddComponent<Rigidbody>();
        ship.AddComponent<Collider>();
        PlayerManager player = ship.AddComponent<PlayerManager>();
        player.zForce = 1000;
        player.xForce = 20;
        player.gForce = 10;
        player.downForce = 30;
        player.boostForce = 500;
        player.hitRampSFX = Add<AudioSource>("hitRampSFX");
        player.hitObstacleSFX = Add<AudioSource>("hitObstacleSFX");
        player.hitItemSFX = Add<AudioSource>("hitItemSFX");
        player.hitBoundrySFX = Add<AudioSource>("hitBoundrySFX");
        player.smashObstacleSFX = Add<AudioSource>("smashObstacleSFX");
        GameManager gameManager = Add<GameManager>("GameManager");
        gameManager._player = body;
        gameManager.restartDelay = 1;

        GameObject glider = new GameObject("Glider");
        glider.AddComponent<Animator>();
        glider.AddComponent<animCtrl>()._playerManager = player;
        glider.AddComponent<ShipPitch>()._player = body;
        GameObject shield = new GameObject("Shield");
        shield.AddComponent<Animator>();
        shield.AddComponent<Renderer>();
        shield.AddComponent<Shields>().shieldsOffSFX = Add<AudioSource>("shieldsOffSFX");
        Add<ParticleSystem>("LeftExhaust").gameObject.AddComponent<RemoveLeftExhaust>();
        Add<ParticleSystem>("RightExhaust").gameObject.AddComponent<RemoveRightExhaust>();

        Add<Image>("TimerBar").gameObject.AddComponent<Timer>();
        Add<TextMeshProUGUI>("Score").gameObject.AddComponent<score>().playerPosition = ship.transform;
        Add<TextMeshProUGUI>("Clock").gameObject.AddComponent<getSystemTime>();
        Add<Slider>("VolumeSlider");
        Add<VolumeSlider>("Volume")._audioMixer = mixer;

        cameraFollow camera = Add<cameraFollow>("Camera");
        camera.hovership = ship.transform;
        camera.offset = new Vector3(0, 3, -8);
        hoverFollow hover = Add<hoverFollow>("Hover");
        hover.player = ship.transform;
        hover.offset = new Vector3(0, -0.5f, 0);
        hoverFollowBob bob = Add<hoverFollowBob>("HoverBob");
        bob.player = ship.transform;
        bob.offset = new Vector3(0, -0.5f, 0);
        bob.bobDistance = 0.25f;
        bob.bobSpeed = 0.5f;
        Add<playerGround>("Ground").player = ship.transform;

        GameObject[] slices = new GameObject[3];
        for (int i = 0; i < slices.Length; i++)
        {
            slices[i] = Engine.Prefab(Scenery("Slice" + i, "Untagged", true, 0));
            slices[i].AddComponent<sliceTrigger>()._parentSlice = slices[i].AddComponent<slice>();
        }
        SliceManager sliceManager = Add<SliceManager>("SliceManager");
        sliceManager.playerSpeed = body;
        // A [SerializeField] field, set as the inspector does.
        typeof(SliceManager).GetField("_slicePrefabs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sliceManager, slices);

        Scenery("Ramp", "ramp", false, 40);
        Scenery("Item", "pickupItem", true, 60);
        GameObject obstacle = Scenery("Obstacle", "obstacle", true, 80);
        obstacle.AddComponent<Animator>();
        obstacle.AddComponent<dissolveObstacle>();
        movingObstacle swing = obstacle.AddComponent<movingObstacle>();
        swing.xTransSpeed = 2;
        swing.xTransDistance = 4;
        Scenery("Step", "step", true, 90);
        Scenery("Boundry", "boundry", false, 95);
        GameObject sphere = Scenery("Sphere", "Untagged", true, 120);
        sphere.AddComponent<Animator>();
        sphere.AddComponent<sphereZip>();
        movingObject platform = Scenery("MovingPlatform", "Untagged", false, 150).AddComponent<movingObject>();
        platform.speed = 2;
        platform.offsetEndPos = new Vector3(0, 0, 10);
        Scenery("RotatingPlatform", "Untagged", false, 170).AddComponent<rotatingObject>().yRotationSpeed = 90;
        Add<nextLevel>("Finish");
    }

    static void Credits()
    {
        Add<credits>("Credits");
    }
}
