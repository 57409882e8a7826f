// The engine's part: builds what the scene files would hold and plays a player's input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    const float k_Frame = 1f / 60f;

    /// <summary>
    /// A queued load runs the named builder inside Engine.Build, which holds back Awake and
    /// OnEnable until the builder returns, so every field given by Engine.Set is in place before
    /// any script wakes.
    /// </summary>
    static Example()
    {
        SceneManager.s_Builders["MainMenu"] = () =>
        {
            var menu = Make("MainMenu").AddComponent<MenuUIController>();
            Button("Play", null, menu.LevelSelection);
            Button("MoreGames", null, menu.MoreGames);
        };
        SceneManager.s_Builders["LevelSelection"] = () =>
        {
            Button("Back", null, Make("LevelSelection").AddComponent<MenuUIController>().MainMenu);
            for (int i = 1; i <= 3; i++)
            {
                var level = Make("Level" + i).AddComponent<LevelButton>();
                Button button = level.gameObject.AddComponent<Button>();
                // Starts not interactable, so Play drops clicks on it until something enables it.
                button.interactable = false;
                button.onClick = level.Clicked;
                // m_Text receives the label's GameObject, which is built inactive, rather than its
                // Text component; m_Lock gets a child object of the level.
                Engine.Set(level, "m_LevelID", i, "m_Text", Label("Level" + i + "Text", level.gameObject, false).gameObject,
                    "m_Lock", Make("Level" + i + "Lock", level.gameObject));
            }
        };
        SceneManager.s_Builders["Loading"] = () => Make("Loading").AddComponent<Loading>();
        SceneManager.s_Builders["Gameplay"] = Gameplay;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // A null parent leaves the object at the root, since parent?.transform then gives a null
        // parent.
        o.transform.parent = parent?.transform;
        // While a builder runs, activating or deactivating sends no messages, so an object left
        // inactive keeps its scripts unawoken until it is activated.
        o.SetActive(active);
        return o;
    }

    static GameObject Button(string name, GameObject parent, params Action[] clicks)
    {
        var o = Make(name, parent);
        // Delegate.Combine chains the actions so one click calls each in the given order; for
        // example, the Aim button calls ui.OnAimClick before tutorial.OnAim.
        o.AddComponent<Button>().onClick = (Action)Delegate.Combine(clicks);
        return o;
    }

    static Text Label(string name, GameObject parent, bool active = true) => Make(name, parent, active).AddComponent<Text>();

    static void Gameplay()
    {
        var player = Make("Player");
        Engine.Set(player.AddComponent<PlayerController>(), "m_Camera", player.AddComponent<Camera>(), "m_LookSpeed", 0.1f,
            "m_HitAngle", 2f, "m_ReloadTime", 1.5f, "m_Magnification", 2f);
        Make("GameController").AddComponent<GameController>();
        // The soldier template is built inactive, so its own scripts never wake, start or update;
        // LevelController clones it, and the clones come out active.
        var soldier = Make("Soldier", null, false);
        Engine.Set(soldier.AddComponent<EnemySoldier>(), "m_AlertTime", 3f);
        Engine.Set(soldier.AddComponent<EnemyRifle>(), "m_Damage", 10f, "m_Interval", 2f);
        // Level n spawns m_SoldiersPerLevel[n - 1] soldiers on that many of the first spawn
        // points; for example, level 2 puts three at (0,0,40), (30,0,30) and (-60,0,10).
        Engine.Set(Make("LevelController").AddComponent<LevelController>(), "m_SoldierPrefab", soldier, "m_SoldiersPerLevel", new[] { 2, 3, 4 },
            "m_SpawnPoints", new[] { new Vector3(0, 0, 40), new Vector3(30, 0, 30), new Vector3(-60, 0, 10), new Vector3(5, 0, -80) });
        Make("GeneralSign").AddComponent<GeneralSign>();

        var gui = Make("GUI");
        var ui = gui.AddComponent<GameUIController>();
        var tutorial = Make("Tutorial", gui, false).AddComponent<Tutorial>();
        var magnifier = Make("ScopeMagnifier", gui, false);
        magnifier.AddComponent<Slider>().onValueChanged = ui.ChangeMagnitude;
        var aim = Button("Aim", gui, ui.OnAimClick, tutorial.OnAim);
        var fire = Button("Fire", gui, ui.OnFireClick, tutorial.OnFire);
        Button("Pause", gui, ui.PauseGame);
        var radar = Make("Radar", gui);
        var dot = Make("RadarDot", null, false);
        dot.AddComponent<Image>();
        Engine.Set(dot.AddComponent<RadarDot>(), "m_IdleColor", new Color(0, 1, 0), "m_AlertColor", new Color(1, 1, 0),
            "m_AttackColor", new Color(1, 0, 0), "m_DeadColor", new Color(0.5f, 0.5f, 0.5f));
        Engine.Set(radar.AddComponent<Radar>(), "m_DotPrefab", dot, "m_Holder", Make("RadarHolder", radar), "m_MaxRadarDistance", 50f);
        var touch = Make("TouchTracker", gui);
        touch.AddComponent<TouchTracker>();
        // Makes a wobbling pointer as a child of the inactive Tutorial object; only the swipe
        // pointer is itself active from the start.
        GameObject Pointer(string name, bool active)
        {
            var p = Make(name, tutorial.gameObject, active);
            Engine.Set(p.AddComponent<TutorialWobble>(), "m_MoveDirection", new Vector3(1, 0, 0), "m_MoveSpeed", 20f, "m_WobbleSpeed", 0.5f);
            return p;
        }
        Engine.Set(tutorial, "m_SwipePointer", Pointer("SwipePointer", true), "m_Aim", aim, "m_AimPointer", Pointer("AimPointer", false),
            "m_Radar", radar, "m_RadarPointer", Pointer("RadarPointer", false), "m_Fire", fire, "m_FirePointer", Pointer("FirePointer", false));

        var pause = Make("PauseScreen", gui, false);
        Button("Resume", pause, ui.UnpauseGame);
        Button("Replay", pause, ui.ReplayLevel);
        Button("Menu", pause, ui.MainMenu);
        var win = Make("WinScreen", gui, false);
        Button("Next", win, ui.NextLevel);
        Button("Replay", win, ui.ReplayLevel);
        Button("Menu", win, ui.MainMenu);
        var end = Make("EndScreen", gui, false);
        Button("Menu", end, ui.MainMenu);
        Button("MoreGames", end, ui.MoreGames);
        var loose = Make("LooseScreen", gui, false);
        Button("Replay", loose, ui.ReplayLevel);
        Button("Menu", loose, ui.MainMenu);
        Engine.Set(ui, "m_Scope", Make("Scope", gui, false), "m_ScopeMagnifier", magnifier, "m_FireButton", fire, "m_ReloadingLable", Make("Reloading", gui, false),
            "m_Aim", aim, "m_Radar", radar, "m_TouchTracker", touch, "m_PauseScreen", pause, "m_WinScreen", win, "m_EndScreen", end,
            "m_LooseScreen", loose, "m_Tutorial", tutorial.gameObject);

        var header = Make("Header", gui);
        Engine.Set(header.AddComponent<Header>(), "m_Health", Label("Health", header), "m_Time", Label("Time", header), "m_Targets", Label("Targets", header));
        Engine.Set(Make("Splatter", gui).AddComponent<SplatterPool>(), "m_Color", new Color(1, 0, 0),
            "m_Splatter", new[] { Make("Splatter1", gui).AddComponent<Image>(), Make("Splatter2", gui).AddComponent<Image>() });
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    public static void Load(string scene)
    {
        // LoadScene only queues the scene; the frame that follows builds it and then runs Start
        // and Update on it.
        SceneManager.LoadScene(scene);
        Engine.Frame(k_Frame);
    }

    /// <summary>Plays one line of input, then one more frame.</summary>
    public static void Play(string line)
    {
        // A line is a verb and its arguments, separated by single spaces. words[1] is read for
        // every verb, so each line needs a second word, which names the target for click and
        // slide.
        string[] words = line.Split(' ');
        GameObject target = GameObject.Find(words[1]);
        float Number(int i) => float.Parse(words[i]);
        // A click reaches only an active object whose Button is interactable; any other click is
        // dropped without an error.
        if (words[0] == "click" && target?.GetComponent<Button>() is { interactable: true } button)
            button.onClick();
        // drag sends its two numbers as the touch delta; for example, 'drag 100 0' turns the
        // player by 100 × 0.1 = 10 degrees of yaw.
        if (words[0] == "drag")
            GameObject.Find("TouchTracker")?.GetComponent<TouchTracker>().OnDrag(new() { delta = new Vector2(Number(1), Number(2)) });
        if (words[0] == "slide")
            target?.GetComponent<Slider>().onValueChanged(Number(2));
        // wait runs Math.Round(seconds / k_Frame) frames before the line's usual extra frame, so
        // 'wait 1.5' runs 91 frames and 'wait 0' runs just one.
        for (int i = 0; words[0] == "wait" && i < Math.Round(Number(1) / k_Frame); i++)
            Engine.Frame(k_Frame);
        Engine.Frame(k_Frame);
    }

    public static void Main()
    {
        Load("MainMenu");
        // Starts with an empty line so the first scene is printed before any input, and stops when
        // ReadLine returns null at the end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            if (line != "")
                Play(line);
            // Prints the names of all objects active in the hierarchy, in creation order, then the
            // text of each of them that has a Text component.
            var shown = GameObject.s_Scene.Where(o => o.activeInHierarchy).ToList();
            Console.WriteLine("[SCENE] " + string.Join(" ", shown.Select(o => o.name)));
            foreach (GameObject o in shown)
                if (o.GetComponent<Text>() is Text text)
                    Console.WriteLine("  " + o.name + ": " + text.text);
        }
    }
}
