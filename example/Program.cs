// Does the engine's part for the GamePlay scene: dotnet run --project example -- LEVEL CAR,
// then one input a line on standard input; after the start and each line it prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// args[0] is the level and args[1] the car, each read with int.Parse, so a missing or non-numeric
// argument throws before any scene exists. The scene is printed once before the first input line.
var scene = GamePlay.Open(int.Parse(args[0]), int.Parse(args[1]));
Console.WriteLine(scene.Describe());
// The loop runs until ReadLine returns null at the end of input. A script's LoadScene call has
// already destroyed every object and dropped pending Invokes, and it leaves the target in
// sceneToLoad. Only the name "GamePlay" is rebuilt. Any other name, or a build index such as 0,
// ends the program.
for (string line; (line = Console.ReadLine()) != null;)
{
    scene.Hand(line);
    if (SceneManager.sceneToLoad is object next)
    {
        Console.WriteLine("loads scene " + next);
        if (!"GamePlay".Equals(next))
            return;
        scene = new GamePlay();
    }
    Console.WriteLine(scene.Describe());
}

public class GamePlay
{
    /// <summary>
    /// Every object built through Make, in creation order, which is the order Awake is sent in.
    /// </summary>
    readonly List<GameObject> all = new List<GameObject>();
    /// <summary>
    /// The managers get these arrays by reference. Level i uses levels[i], so the level number must
    /// lie in 0..39, and the car number in 0..1.
    /// </summary>
    public readonly GameObject[] levels = new GameObject[40], cars = new GameObject[2], headlights = new GameObject[2], cameras = new GameObject[3];
    public readonly Material nightSky = new Material { name = "NightSky" };
    public readonly GameManager gameManager;
    public readonly UIManager_GP ui;
    public readonly CarCollision car;
    public readonly AudioSource music;

    // Stores the level and car as the menu does, then starts the scene.
    public static GamePlay Open(int level, int car)
    {
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("CarNo", car);
        return new GamePlay();
    }

    // Builds the scene with the values the Inspector sets, wakes every script, then starts them in
    // the order they ask for.
    public GamePlay()
    {
        // The constructor clears sceneToLoad so the host loop sees no load until a script asks
        // again. The day skybox and grey ambient light are the defaults; the night-level test
        // expects nightSky and Color.black after start.
        SceneManager.sceneToLoad = null;
        RenderSettings.skybox = new Material { name = "DaySky" };
        RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f, 1);

        // Start i sits at (10*i, 2, 0), so level 32 starts at (320, 2, 0). A completed level i is
        // worth 100 + 10*i points, so level 12 gives 220.
        var startings = new Transform[40];
        var points = new int[40];
        for (int i = 0; i < 40; i++)
        {
            levels[i] = Make("Level" + i);
            startings[i] = Make("Start" + i).transform;
            startings[i].position = new Vector3(10 * i, 2, 0);
            points[i] = 100 + 10 * i;
        }
        // Both cars share one health slider and one barrier animator.
        var slider = Make("HealthSlider").AddComponent<Slider>();
        var barrier = Make("Barrier").AddComponent<Animator>();
        for (int i = 0; i < 2; i++)
        {
            // Cars and headlights begin inactive, so only what start-up switches on is shown. Only
            // Camera0 begins active.
            cars[i] = Make("Car" + i, false);
            headlights[i] = Make("Headlight" + i, false);
            var collision = cars[i].AddComponent<CarCollision>();
            collision.health = 30;
            collision.Health_Slider = slider;
            collision.anim = barrier;
            collision.BarrierUpAnim = "BarrierUp";
            collision.BarrierDownAnim = "BarrierDown";
        }
        for (int i = 0; i < 3; i++)
            cameras[i] = Make("Camera" + i, i == 0);

        // The AudioSource and AudioManagerBG share one object. The tests expect Music1 for level
        // 5, Music2 for level 15, and Music3 for levels 25 and 32.
        var audio = Make("AudioManagerBG");
        music = audio.AddComponent<AudioSource>();
        var background = audio.AddComponent<AudioManagerBG>();
        background.M1Clip = new AudioClip { name = "Music1" };
        background.M2Clip = new AudioClip { name = "Music2" };
        background.M3Clip = new AudioClip { name = "Music3" };
        // RCC_Camera's Awake fills _instance, and Awake reaches it before GameManager's Start.
        Make("RCCCamera").AddComponent<RCC_Camera>();

        gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.levels = levels;
        gameManager.PlayerStartings = startings;
        gameManager.Car = cars;
        gameManager.Headlight = headlights;
        gameManager.SkyBoxes = new[] { nightSky };

        ui = Make("UIManager").AddComponent<UIManager_GP>();
        ui.CompletePanel = Panel("CompletePanel");
        ui.FailPanel = Panel("FailPanel");
        ui.PausePanel = Panel("PausePanel");
        ui.RatingPanel = Make("RatingPanel");
        ui.CompletePoints = points;
        ui.CompletePointsText = Make("PointsText").AddComponent<Text>();
        ui.soundon = Make("SoundOn").AddComponent<Button>();
        ui.soundoff = Make("SoundOff", false).AddComponent<Button>();
        ui.camera = cameras;

        // Every object gets Awake before any Start. Only three objects then get Start: GameManager
        // first, then the UI, then the car. GameManager's Start picks ActiveCar, so the car lookup
        // must come after it.
        foreach (var o in all)
            o.SendMessage("Awake");
        gameManager.gameObject.SendMessage("Start");
        ui.gameObject.SendMessage("Start");
        car = gameManager.ActiveCar.GetComponent<CarCollision>();
        car.gameObject.SendMessage("Start");
    }

    /// <summary>
    /// The GameObject constructor also registers the object with SceneManager, so a scene load
    /// disables and destroys it.
    /// </summary>
    GameObject Make(string name, bool active = true)
    {
        var o = new GameObject(name, active);
        all.Add(o);
        return o;
    }

    GameObject Panel(string name)
    {
        var panel = Make(name, false);
        panel.AddComponent<BannerAds>();
        return panel;
    }

    // Hands the scripts one input: collide TAG, trigger TAG, wait SECONDS or a button's method name.
    public void Hand(string line)
    {
        var words = line.Split(' ', 2);
        switch (words[0])
        {
            case "collide":
                car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(words[1]) { tag = words[1] } });
                break;
            case "trigger":
                car.gameObject.SendMessage("OnTriggerEnter", new GameObject(words[1]) { tag = words[1] }.AddComponent<Collider>());
                break;
            // Parsing uses the invariant culture, so "0.5" is read the same way in any locale.
            // Time.Advance multiplies by timeScale, so a wait during a pause barely moves game
            // time.
            case "wait":
                Time.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            default:
                // The whole line is the method name. The UI and GameManager both get it in that
                // order, and scripts without that method ignore it.
                ui.gameObject.SendMessage(line);
                gameManager.gameObject.SendMessage(line);
                break;
        }
    }

    // One line of what the player sees and hears.
    public string Describe()
    {
        var p = car.transform.position;
        // Range(1, 4) yields 1 to 4, so this lists the keys Level1 to Level4.
        var levelsDone = string.Join(" ", Enumerable.Range(1, 4).Select(i => $"Level{i} {PlayerPrefs.GetInt("Level" + i)}"));
        return $"level {gameManager.levelno}, car {gameManager.CarNum} at ({p.x}, {p.y}, {p.z}), health {car.Health_Slider.value}, music {(music.isPlaying ? music.clip.name : "off")}, " +
            $"panels [{Active(ui.CompletePanel, ui.FailPanel, ui.PausePanel, ui.RatingPanel)}], time scale {Time.timeScale}, camera [{Active(cameras)}], " +
            $"sound {(AudioListener.pause ? "paused" : "on")} [{Active(ui.soundon.gameObject, ui.soundoff.gameObject)}], barrier {car.anim.state ?? "-"}, " +
            $"points text {ui.CompletePointsText.text}, Points {PlayerPrefs.GetInt("Points")}, {levelsDone}, steering wheel {RCC_Settings.instance.useSteeringWheelForSteering}, " +
            $"banners [{string.Join(" ", AdsManager.Instance.banners)}], full-screen ads {AdsManager.Instance.fullScreenAds}";
    }

    /// <summary>
    /// Lists the names of active objects in the given order, separated by spaces, or returns an
    /// empty string when none is active.
    /// </summary>
    static string Active(params GameObject[] list) => string.Join(" ", list.Where(o => o.activeSelf).Select(o => o.name));
}
