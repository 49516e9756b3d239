// The start: it does the Unity host's part on stubs/UnityEngine. It builds the three scenes by
// build index as plain objects with their inspector fields set, opens index 0 and feeds typed
// commands, one a line, to the game, printing a status line after each.
using System;
using System.Linq;
using System.Reflection;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game.mixer is static and Engine.Open never resets it, so music and sound levels set in one run
/// carry into the next Open. Both settings panels hold this one mixer. It exposes "music" and
/// "sound", each starting at 0.
/// </summary>
public static class Game {
    public static AudioMixer mixer = new AudioMixer("music", "sound");

    public static void Main() {
        Open();
        Console.WriteLine(Status());
        string line;
        while (!Application.quitCalled && (line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
    }

    public static void Open() {
        // The array position is the build index, so SceneManager.LoadScene(n) ends up calling
        // scenes[n]: 0 is the menu, 1 the inn and 2 the death screen.
        SceneManager.scenes = new Action[] { MainMenuScene, InnScene, DeathScene };
        // Engine.Open clears all live objects, routines, time and input, then builds scene 0 and
        // sends Awake to its active objects. Start waits for the first Step.
        Engine.Open(0);
    }

    /// <summary>Runs one command, at least one frame, and gives the status line.</summary>
    public static string Do(string line) {
        // RemoveEmptyEntries keeps doubled spaces from making empty words. A blank line gives no
        // words, so FirstOrDefault is null and the switch falls to the help text.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault()) {
            case "click":
                // A missing method name throws an index error. A missing argument comes through as
                // null.
                Click(words[1], words.ElementAtOrDefault(2));
                Engine.Step();
                break;
            case "key":
                // Enum.Parse is case-sensitive, so only "Escape" and "Space" work. Engine.Step
                // clears keysDown at the frame's end, so a key is down for exactly one frame.
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.Step();
                break;
            case "move":
                // The axes stay held for all N frames and are cleared afterwards. For example,
                // "move 1 0 13" holds right for 13 steps.
                Input.axes["Horizontal"] = float.Parse(words[1]);
                Input.axes["Vertical"] = float.Parse(words[2]);
                Steps(int.Parse(words[3]));
                Input.axes.Clear();
                break;
            case "wait":
                Steps(int.Parse(words[1]));
                break;
            default:
                // Unknown or empty commands step no frame and print no status.
                return "commands: click METHOD [ARG], key NAME, move X Y N, wait N";
        }
        return Status();
    }

    static void Steps(int frames) {
        for (int i = 0; i < frames; i++) Engine.Step();
    }

    /// <summary>A UI button, toggle or dropdown: the public method of a script on an active object.</summary>
    static void Click(string method, string argument) {
        // Only scripts on active objects are searched, so methods on a hidden panel can't be
        // clicked until it is shown. The first match in object and component order wins.
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>()) {
            // DeclaredOnly skips inherited public methods such as StartCoroutine, so only the
            // script's own methods can be clicked.
            var target = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (target == null) continue;
            // Each parameter gets the one argument converted to its type: "SetResolution 0" passes
            // int 0 and "SetFullscreen false" passes bool false. A method with no parameters gets
            // an empty array. A value-type parameter with no argument makes ChangeType throw.
            target.Invoke(script, target.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray());
            return;
        }
        // The message is printed rather than returned, so Do still steps its frame and returns the
        // status line.
        Console.WriteLine("nothing here has " + method);
    }

    public static string Status() {
        mixer.GetFloat("music", out float music);
        mixer.GetFloat("sound", out float sound);
        string status = $"scene {SceneManager.buildIndex} paused={pauseMenu.GameIsPaused} timeScale={Time.timeScale}"
            + $" screen={Screen.width}x{Screen.height} fullScreen={Screen.fullScreen} music={music} sound={sound}";
        // Only the inn has a beer script, so the menu and death scenes end the status line here.
        var player = Object.FindObjectOfType<beer>();
        if (player == null) return status;
        var pause = Object.FindObjectOfType<pauseMenu>();
        var effect = Object.FindObjectOfType<drunkEffect>();
        status += $" pausePanel={pause.pauseMenuUI.activeSelf} settingsPanel={pause.settingsMenuUI.activeSelf}"
            + $" player={(Vector2)player.transform.position} meter={player.healthbar.slider.value} liver={player.liverbar.liver.value}"
            + $" score={Object.FindObjectOfType<changeScore>().changeText.text} level={Object.FindObjectOfType<changeLevel>().changeText.text}"
            + $" drunk={effect.effect} size={effect.mainCam.orthographicSize:0.00} rotation={effect.angle:0.000}"
            + $" offset={(Vector2)effect.GetComponent<cameraFollow>().offset}";
        // Prefabs are not in the scene, so only placed or spawned pickups are listed, each as its
        // tag and position, such as "beer(2.00, 0.00)".
        foreach (var item in Object.FindObjectsOfType<Pickup>()) status += $" {item.tag}{(Vector2)item.transform.position}";
        return status;
    }

    /// <summary>
    /// With inScene false the object stays out of Engine.objects, which makes it a prefab that only
    /// Instantiate copies into play.
    /// </summary>
    static GameObject Put(string name, float x, float y, string tag = "Untagged", bool inScene = true) {
        var thing = new GameObject(name, inScene) { tag = tag };
        thing.transform.position = new Vector3(x, y);
        return thing;
    }

    /// <summary>A beer or a liver: tagged with its kind, a collider and Pickup.</summary>
    static GameObject Item(string tag, float x, float y, bool inScene = true) {
        // The name and the tag are both the kind, so CompareTag("beer") and the status line tell
        // the items apart.
        var item = Put(tag, x, y, tag, inScene);
        // The collider is the default 1x1 box. Against the 1x1 player on the same row it overlaps
        // once the centres are less than 1 apart, so the beer at x=2 is reached once the player
        // passes x=1.
        item.AddComponent<Collider2D>();
        item.AddComponent<Pickup>();
        return item;
    }

    static settingsMenu Settings(GameObject panel) {
        // The dropdown sits on the panel itself. Each panel gets its own dropdown but the shared
        // mixer.
        var menu = panel.AddComponent<settingsMenu>();
        menu.resolutionDropdown = panel.AddComponent<Dropdown>();
        menu.audioMixer = mixer;
        return menu;
    }

    static void MainMenuScene() {
        Put("main menu", 0, 0).AddComponent<MainMenu>();
        Settings(Put("settings panel", 0, 0));
        var sound = Put("sound manager", 0, 0);
        sound.AddComponent<soundManagerScript>();
        sound.AddComponent<AudioSource>();
        // The sound manager is the menu object expected to outlast a scene load; the last test
        // checks that the same instance is found in the inn.
        sound.AddComponent<dontDestroy>();
    }

    /// <summary>The player walks right from 0 past four beers to the table at 10; livers lie off that line.</summary>
    static void InnScene() {
        var player = Put("player", 0, 0, "Player");
        // The scale's x of 6 is what the movement test expects to flip to -6 when walking left.
        player.transform.localScale = new Vector3(6, 6, 1);
        var animator = player.AddComponent<Animator>();
        var move = player.AddComponent<PlayerMove>();
        move.animator = animator;
        move.rb = player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var drinker = player.AddComponent<beer>();

        var hud = Put("HUD", 0, 0);
        // Both sliders sit on the HUD object, so GetComponent<Slider> would give only the health
        // one. The fields hold each slider directly.
        drinker.healthbar = hud.AddComponent<PlayerHealth>();
        drinker.healthbar.slider = hud.AddComponent<Slider>();
        drinker.liverbar = hud.AddComponent<PlayerLiver>();
        drinker.liverbar.liver = hud.AddComponent<Slider>();
        hud.AddComponent<changeScore>().changeText = hud.AddComponent<Text>();
        var level = hud.AddComponent<changeLevel>();
        level.changeText = hud.AddComponent<Text>();
        // The level text starts at "1", and sleeping at the table advances it.
        level.changeText.text = "1";

        // The MainCamera tag is what Camera.main looks for.
        var camera = Put("Main Camera", 0, 0, "MainCamera");
        var follow = camera.AddComponent<cameraFollow>();
        follow.target = player.transform;
        // The z of -10 keeps the camera behind the player. Tests expect the camera at the player's
        // x and y with this z.
        follow.offset = new Vector3(0, 0, -10);
        var effect = camera.AddComponent<drunkEffect>();
        effect.mainCam = camera.AddComponent<Camera>();
        effect.speed = 30;
        effect.shakeAmount = 0.1f;
        effect.zoomSpeed = 0.05f;

        var fade = Put("fade", 0, 0).AddComponent<myTransition>();
        // crossfade is the fade object's own animator, while animator is the player's, shared with
        // PlayerMove and the table.
        fade.crossfade = fade.gameObject.AddComponent<Animator>();
        fade.animator = animator;

        // Before the beers, so that their Start sets the bonus after the table's.
        var table = Put("table", 10, 0);
        // The table is a 2x2 box at x=10. The 1x1 player on y=0 overlaps it while |x-10|*2 < 3,
        // that is for x between 8.5 and 11.5.
        table.AddComponent<Collider2D>().size = new Vector2(2, 2);
        var sleep = table.AddComponent<sleepUnderTable>();
        sleep.myTransition = fade;
        sleep.drunk = effect;
        sleep.animator = animator;

        var spawner = Put("spawner", 0, 0).AddComponent<spawnBeer>();
        // Both prefabs are kept out of the scene, so they are neither found nor triggered.
        spawner.beerPrefab = Item("beer", 0, 0, false);
        spawner.liverPrefab = Item("liver", 0, 0, false);
        // The spawn points span x from -9 to 8 and y from -4 to 4. The tests expect every
        // next-level pickup inside that box.
        spawner.left1 = Put("left1", -9, 0);
        spawner.right1 = Put("right1", -5, 0);
        spawner.left2 = Put("left2", -3, 0);
        spawner.right2 = Put("right2", 3, 0);
        spawner.left3 = Put("left3", 5, 0);
        spawner.right3 = Put("right3", 8, 0);
        spawner.top = Put("top", 0, 4);
        spawner.bottom1 = Put("bottom1", 0, -4);
        spawner.bottom2 = Put("bottom2", 0, -2);

        var pause = Put("pause menu", 0, 0).AddComponent<pauseMenu>();
        pause.pauseMenuUI = Put("pause panel", 0, 0);
        // Deactivating the panels before Load's Awake pass delays their scripts' Awake until
        // SetActive(true) shows them.
        pause.pauseMenuUI.SetActive(false);
        pause.settingsMenuUI = Settings(Put("settings panel", 0, 0)).gameObject;
        pause.settingsMenuUI.SetActive(false);

        // Beers are placed at x=2, 4, 6 and 8 on the player's row, so walking right drinks them in
        // order.
        for (int x = 2; x <= 8; x += 2) Item("beer", x, 0);
        // Livers at y=3 and y=-3 are 3 away from the row, beyond the 1-unit reach, so a straight
        // walk right misses them.
        Item("liver", 4, 3);
        Item("liver", 6, -3);
    }

    static void DeathScene() {
        var screen = Put("death screen", 0, 0);
        // The death screen's MainMenu script is what "click mainMenu" reaches there to return to
        // scene 0.
        screen.AddComponent<changeScoreDeath>().final = screen.AddComponent<Text>();
        screen.AddComponent<MainMenu>();
    }
}
