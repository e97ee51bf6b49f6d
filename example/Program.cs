// The engine's part, which Unity would do: registers the scenes of the build settings (built from the scripts and plain
// placeholder objects), loads scene 0 and hands the player's input, a line each from standard input, to the scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static GameObject root;

    public static void Register()
    {
        Engine.Scene(0, "Splash", () => Build("Splash", () => Add<SplashVideo>("Splash").sceneToLoad = "MainMenu"));
        Engine.Scene(1, "MainMenu", () => Build("MainMenu", MainMenu));
        Engine.Scene(2, "Level1", () => Build("Level1", () => Gameplay()));
    }

    // The scene's objects are made under an inactive root and wake up together, as a loaded scene does.
    public static void Build(string name, Action fill)
    {
        root = new GameObject(name + "Scene");
        root.SetActive(false);
        fill();
        root.SetActive(true);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = (parent ?? root).transform;
        o.SetActive(active);
        return o;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    static GameObject LockedButton(string name, GameObject parent)
    {
        var button = Add<Button>(name, parent);
        button.interactable = false;
        Make("Number", button.gameObject);
        Make("Lock", button.gameObject);
        return button.gameObject;
    }

    static void MainMenu()
    {
        Add<AudioSource>("Button");
        var menu = Add<Menus_Script_Handler>("Menus");
        menu.loadingScreenObject = Make("LoadingScreen", null, false);
        Make("LoadingImage", menu.loadingScreenObject, false);
        menu.main_menu_screen = Make("MainScreen");
        menu.MM_Buttons = Make("MM_Buttons", menu.main_menu_screen, false);
        menu.RemoveAdsButton = Add<Button>("RemoveAds", menu.MM_Buttons).gameObject;
        menu.arrows = Add<Image>("Arrows", menu.MM_Buttons).gameObject;
        menu.panel = Add<Animator>("Panel", menu.MM_Buttons, false).gameObject;
        menu.arrow_down = new Sprite { name = "arrow_down" };
        menu.arrow_up = new Sprite { name = "arrow_up" };
        menu.ModeSelection = Make("ModeSelection", null, false);
        menu.level_selection = Make("LevelSelection", null, false);
        menu.unlockAllButton = Add<Button>("UnlockAll", menu.level_selection).gameObject;
        var leftarrow = Add<Button>("LeftArrow", menu.level_selection);
        leftarrow.interactable = false;
        menu.leftarrow = leftarrow.gameObject;
        menu.rightarrow = Add<Button>("RightArrow", menu.level_selection).gameObject;
        var pages = new[] { menu.page1 = Make("Page1", menu.level_selection), menu.page2 = Make("Page2", menu.level_selection, false), menu.page3 = Make("Page3", menu.level_selection, false) };
        menu.level = Enumerable.Range(1, 9).Select(n => LockedButton("LevelButton" + n, pages[(n - 1) / 3])).ToArray();
        menu.KillingSelection = Make("KillingSelection", null, false);
        menu.Killing = Enumerable.Range(1, 3).Select(n => LockedButton("KillingButton" + n, menu.KillingSelection)).ToArray();
    }

    static GameObject Dialog(string name)
    {
        var dialog = Make(name, null, false);
        dialog.AddComponent<RectTransform>();
        dialog.AddComponent<DialogAnimation>();
        return dialog;
    }

    public static Gameplay_Script_Handler Gameplay()
    {
        var time = Add<TimeScript>("Gameplay");
        time.mm_ss = true;
        time.TimerText = Add<Text>("Timer");
        var handler = time.gameObject.AddComponent<Gameplay_Script_Handler>();
        handler.levelCompleteDailoug = Dialog("LevelComplete");
        handler.levelFailDailoug = Dialog("LevelFailed");
        Text Bar(string name) => Add<Text>(name, Make(name + "Panel"));
        Text targets = Bar("Targets"), bullets = Bar("Bullets"), timeBar = Bar("Time"), bulletsLeft = Bar("BulletsLeft"), bottlesLeft = Bar("BottlesLeft");
        GameObject bottlesToShoot = Make("BottlesToShoot"), bulletsToShoot = Make("BulletsToShoot");
        var pistol = Add<WeaponBehavior>("Player");
        var cam = Add<Camera>("Camera").gameObject;
        cam.tag = "MainCamera";
        var playerSpawn = Make("PlayerSpawn").transform;
        playerSpawn.position = new Vector3(0, 1, -5);
        var camSpawn = Make("CameraSpawn").transform;
        camSpawn.position = new Vector3(0, 1.6f, -5);
        handler.levels = new GameObject[32];
        foreach (int n in Enumerable.Range(1, 9).Append(32))
        {
            var level = Add<levelControllerScript>(n == 32 ? "Challenge" : "Level" + n, null, false);
            level.gameObject.tag = "Levels";
            level.challenge = n == 32;
            level.total_Targets = n + 2;
            level.totalBullets = n + 7;
            level.timerVal = n == 32 ? 30 : 60;
            level.bottleTargetsBar = targets;
            level.totalBulletsBar = bullets;
            level.totalTimeBar = timeBar;
            level.BulletsLeft = bulletsLeft;
            level.BottlesLeft = bottlesLeft;
            level.bottlestoshoot = bottlesToShoot;
            level.totalbulletstoshoot = bulletsToShoot;
            level.GamePlayScript = time.gameObject;
            level.playerObject = pistol.gameObject;
            level.playerCam = cam;
            level.pistol = pistol;
            level.playerSpawnPos = playerSpawn;
            level.playerCamSpawnPos = camSpawn;
            handler.levels[n - 1] = level.gameObject;
        }
        return handler;
    }
}

static class Program
{
    static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "Escape") Engine.Press(KeyCode.Escape);
            else if (words[0] == "show") Show();
            else if (words.Length < 2 || GameObject.Find(words[0]) is not { } target) Console.WriteLine("no active object " + words[0]);
            else target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
        }
    }

    static object Argument(string word) =>
        int.TryParse(word, out var i) ? i : float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : word;

    // The active objects of the scene, indented under their parents, with their text and whether a button can be pressed.
    static void Show()
    {
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            int depth = 0;
            for (var p = t.parent; p != null; p = p.parent) depth++;
            var text = t.GetComponent<Text>();
            var button = t.GetComponent<Button>();
            Console.WriteLine(new string(' ', 2 * depth) + t.name + (text != null ? " \"" + text.text + "\"" : "") + (button != null ? button.interactable ? " [pressable]" : " [locked]" : ""));
        }
    }
}
