/*
 * Drives the game end to end through Game.Open and Game.Do, with each test running from a fresh
 * scene 0 built in the constructor. Console output is captured so that played sounds and logged
 * text can be checked. The tests send commands, then read component fields of live objects found
 * with FindObjectOfType; some set player fields or positions directly to reach a state quickly.
 * Teleport moves the player and steps frames so that trigger messages for the new spot are sent.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, so the tests run one at a time on the engine's shared state.
public class GameTests {
    /// <summary>
    /// Each test gets a new writer, so output checks see only that test's text.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests() {
        Console.SetOut(output);
        // GameIsPaused is static and Engine.Open doesn't touch it, so a test that ended paused
        // would leak into the next.
        pauseMenu.GameIsPaused = false;
        Game.Open();
    }

    static void Do(params string[] commands) {
        foreach (var command in commands) Game.Do(command);
    }

    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    static beer Player => Find<beer>();
    /// <summary>
    /// Only active scene objects are searched, so the beer and liver prefabs are never counted.
    /// </summary>
    static Pickup[] Items(string tag) => Object.FindObjectsOfType<Pickup>().Where(p => p.CompareTag(tag)).ToArray();
    static string Level => Find<changeLevel>().changeText.text;

    static void Teleport(float x, float y) {
        Player.transform.position = new Vector3(x, y);
        // Each of the two frames runs the trigger check after FixedUpdate, so overlaps at the new
        // spot send their enter messages, and left ones their exit messages, before the caller
        // reads anything.
        Do("wait 2");
    }

    [Fact]
    public void MainMenuPlaysQuitsAndComesBackFromDeath() {
        // Quitting only sets Application.quitCalled. Do ignores that flag, so the test can keep
        // sending commands afterwards.
        Do("click quitGame");
        Assert.Contains("QUIT!", output.ToString());
        Assert.True(Application.quitCalled);
        Do("click playGame");
        Assert.Equal(1, SceneManager.buildIndex);
        // LoadScene only marks the index pending; the next frame's end builds the death scene,
        // where "click mainMenu" is found.
        SceneManager.LoadScene(2);
        Do("wait 1", "click mainMenu");
        Assert.Equal(0, SceneManager.buildIndex);
    }

    [Fact]
    public void AxesWalkThePlayerAndTheCameraFollows() {
        Do("click playGame", "move -1 1 11");
        Vector3 at = Player.transform.position;
        Assert.Equal(-1, at.x, 3);
        Assert.Equal(1, at.y, 3);
        // The x scale keeps InnScene's 6 and only flips sign with the walking direction.
        Assert.Equal(-6, Player.transform.localScale.x);
        Assert.Equal(1, Find<PlayerMove>().animator.GetFloat("Speed"));
        Vector3 camera = Camera.main.transform.position;
        Assert.Equal((at.x, at.y, -10f), (camera.x, camera.y, camera.z));
        Do("move 1 0 2");
        Assert.Equal(6, Player.transform.localScale.x);
    }

    [Fact]
    public void DrinkingABeerFillsTheMeterAndScore() {
        // Walking right for 13 frames passes x=1, which is enough to overlap the beer at x=2,
        // leaving 3. A level-1 beer gives 15 less the level, so 14.
        Do("click playGame", "move 1 0 13");
        Assert.Equal(3, Items("beer").Length);
        Assert.Equal(14, Player.currentHealth);
        Assert.Equal(14, Player.healthbar.slider.value);
        Assert.Equal("14", Find<changeScore>().changeText.text);
        Assert.Contains("play beer", output.ToString());
        var animator = Find<PlayerMove>().animator;
        Assert.True(animator.GetBool("isDrinking"));
        // 30 frames is 0.6 seconds of game time at 0.02 s a frame, long enough for isDrinking to
        // be cleared.
        Do("wait 30");
        Assert.False(animator.GetBool("isDrinking"));
    }

    [Fact]
    public void LiversDrainLiverHpUntilDeath() {
        // The diagonal walk reaches the liver at (4,3) and leaves the one at (6,-3).
        Do("click playGame", "move 1 1 33");
        Assert.Single(Items("liver"));
        Assert.Equal(40, Player.currentLiverHP);
        Assert.Equal(40, Player.liverbar.liver.value);
        Assert.Contains("play hurt", output.ToString());
        Player.score = 7;
        Player.currentLiverHP = 10;
        // With only 10 liver HP left, the second liver ends the run. The death scene then shows
        // the score of 7 set just before.
        Teleport(6, -3);
        Assert.Equal(2, SceneManager.buildIndex);
        Assert.Equal("7", Find<changeScoreDeath>().final.text);
    }

    [Fact]
    public void DrunkEffectsStartAtTwentyAndSleepClearsThem() {
        Do("click playGame", "wait 1");
        var effect = Find<drunkEffect>();
        // The effect starts at 20: a meter of 19 leaves it 0, and 20 picks one of effects 1 to 3.
        Player.currentHealth = 19;
        Do("wait 1");
        Assert.Equal(0, effect.effect);
        Player.currentHealth = 20;
        Do("wait 1");
        Assert.InRange(effect.effect, 1, 3);
        var follow = Find<cameraFollow>();
        // Each effect is checked through what it changes: 1 turns the camera angle, 2 changes the
        // orthographic size, and 3 moves the follow offset.
        Func<float>[] turnZoomShake = { () => effect.angle, () => Camera.main.orthographicSize, () => follow.offset.x + follow.offset.y };
        for (int picked = 1; picked <= 3; picked++) {
            effect.effect = picked;
            float before = turnZoomShake[picked - 1]();
            Do("wait 10");
            Assert.NotEqual(before, turnZoomShake[picked - 1]());
        }
        // However long effect 3 lasts, one shake a frame moves the offset.
        for (int frame = 0; frame < 10; frame++) {
            Vector3 last = follow.offset;
            Do("wait 1");
            // The bound is one shakeAmount (0.1) plus 1e-5 of float slack per axis for a single
            // frame.
            Assert.InRange(Math.Max(Math.Abs(follow.offset.x - last.x), Math.Abs(follow.offset.y - last.y)), 0, effect.shakeAmount + 1e-5f);
        }
        Player.currentHealth = 50;
        Teleport(10, 0);
        Do("key Space", "wait 100");
        Assert.Equal(0, effect.effect);
        // Sleeping brings the size back to the camera's 5 and clears the turn and shake.
        Assert.Equal(5, Camera.main.orthographicSize, 1);
        Assert.Equal(0, effect.angle, 3);
        Assert.Equal(0, follow.offset.x);
    }

    [Fact]
    public void SleepingUnderTheTableWithAFullMeterStartsTheNextLevel() {
        // A 100-frame walk right takes all four beers and ends at the table, where one Space press
        // starts level 2 with the meter emptied.
        Do("click playGame", "move 1 0 100", "key Space");
        Assert.Contains("play sleep", output.ToString());
        Assert.Equal("2", Level);
        Assert.Equal(0, Player.currentHealth);
        Assert.True(Find<myTransition>().crossfade.GetBool("Start"));
        Assert.False(Find<PlayerMove>().IsInputEnabled);
        Do("wait 110");
        Assert.Equal(4, Items("beer").Length);
        // The row walk leaves both original livers, and the spawner adds two more.
        Assert.Equal(2 + 2, Items("liver").Length);
        Assert.All(Object.FindObjectsOfType<Pickup>(), p => Assert.InRange(p.transform.position.x, -9, 8));
        Assert.All(Object.FindObjectsOfType<Pickup>(), p => Assert.InRange(p.transform.position.y, -4, 4));
        Assert.Equal(5, Find<spawnBeer>().spawnNumber);
        Assert.True(Find<PlayerMove>().IsInputEnabled);
    }

    [Fact]
    public void BeersOfTheNextLevelGiveFifteenLessTheLevel() {
        Do("click playGame", "move 1 0 100", "key Space", "wait 100");
        Teleport(0, -10);
        Items("beer")[0].transform.position = new Vector3(0, -10);
        Do("wait 2");
        // A level-2 beer is worth 15 - 2 = 13, starting from the emptied meter.
        Assert.Equal(13, Player.currentHealth);
    }

    [Fact]
    public void SpaceNeedsAFullMeterAndIsDroppedOnLeavingTheTable() {
        Do("click playGame");
        Teleport(10, 0);
        // A Space press on an empty meter leaves the level at 1.
        Do("key Space");
        Assert.Equal("1", Level);
        Teleport(0, -10);
        Player.currentHealth = 50;
        Teleport(10, 0);
        // Arriving with a full meter doesn't advance on its own; the Space press that follows
        // does, even with the meter then set to 10.
        Assert.Equal("1", Level);
        Player.currentHealth = 10;
        Do("key Space");
        Assert.Equal("2", Level);
    }

    [Fact]
    public void EscapePausesAndResumes() {
        Do("click playGame", "key Escape", "move 1 0 5");
        Assert.True(pauseMenu.GameIsPaused);
        Assert.True(Find<pauseMenu>().pauseMenuUI.activeSelf);
        // Five held frames leave the player at x 0 while paused.
        Assert.Equal(0, Player.transform.position.x);
        Do("key Escape");
        Assert.Equal((false, 1f), (pauseMenu.GameIsPaused, Time.timeScale));
        Do("key Escape", "click Resume");
        Assert.Equal((false, 1f), (pauseMenu.GameIsPaused, Time.timeScale));
        Do("key Escape", "click MainMenu");
        // Leaving for the menu from pause puts timeScale back to 1.
        Assert.Equal((0, 1f), (SceneManager.buildIndex, Time.timeScale));
    }

    [Fact]
    public void SettingsSetTheScreenAndTheMixer() {
        // One frame lets Start run on the menu scripts before the dropdown is read.
        Do("wait 1");
        var dropdown = Find<settingsMenu>().resolutionDropdown;
        // There is one label per Screen.resolutions entry, duplicates kept, and value 2 is the
        // current entry, 1920x1080 at 144.
        Assert.Equal(new[] { "1280 x 720", "1920 x 1080", "1920 x 1080" }, dropdown.options);
        Assert.Equal(2, dropdown.value);
        Do("click SetResolution 0", "click SetFullscreen false");
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
        foreach (var (toggle, parameter) in new[] { ("toggleMusic", "music"), ("toggleSound", "sound") }) {
            Do($"click {toggle} false");
            Game.mixer.GetFloat(parameter, out float off);
            Do($"click {toggle} true");
            Game.mixer.GetFloat(parameter, out float on);
            // Each toggle sets its mixer parameter to -80 when off and 0 when on.
            Assert.Equal((-80f, 0f), (off, on));
        }
    }

    [Fact]
    public void PauseMenuOpensSettings() {
        // The inn's settings panel is inactive until Settings shows it, and only then can Click
        // reach its SetResolution and toggleSound. The wait lets its Start run first.
        Do("click playGame", "key Escape", "click Settings", "wait 1", "click SetResolution 0", "click toggleSound false");
        var pause = Find<pauseMenu>();
        Assert.Equal((false, true), (pause.pauseMenuUI.activeSelf, pause.settingsMenuUI.activeSelf));
        Game.mixer.GetFloat("sound", out float sound);
        Assert.Equal((1280, -80f), (Screen.width, sound));
        Do("key Escape");
        // Escape from settings closes both panels and resumes at timeScale 1.
        Assert.Equal((false, false, 1f), (pause.pauseMenuUI.activeSelf, pause.settingsMenuUI.activeSelf, Time.timeScale));
    }

    [Fact]
    public void SoundManagerPlaysClipsByNameAndSurvivesTheInn() {
        Do("wait 1");
        var manager = Find<soundManagerScript>();
        // The clip is found only when the Resources folder beside the test program holds a file
        // named deathM.
        Assert.Equal("deathM", soundManagerScript.deathMusic.name);
        soundManagerScript.PlaySound("hurt");
        soundManagerScript.PlaySound("none");
        // An unknown name plays nothing, since PlayOneShot prints only for a clip that isn't null,
        // so the last line is still "play hurt".
        Assert.Equal("play hurt", output.ToString().Trim().Split('\n').Last());
        Do("click playGame");
        // The same instance is found after the inn loads, so Load kept it instead of rebuilding
        // it.
        Assert.Same(manager, Find<soundManagerScript>());
    }
}
