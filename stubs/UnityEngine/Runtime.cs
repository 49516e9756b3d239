// A stand-in for the Unity engine, which can't be had here: time, input, screen, resources and
// the built-in components that the game's scripts use. Sounds and logs are written to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public enum KeyCode { Escape, Space }

    public static class Input {
        /// <summary>Set by the host: the axes held and the keys pressed this frame.</summary>
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    /// <summary>One frame is one fixed step; deltaTime and time are scaled by timeScale.</summary>
    public static class Time {
        public static float time, deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application {
        /// <summary>Read by the host, which ends its loop.</summary>
        public static bool quitCalled;

        public static void Quit() => quitCalled = true;
    }

    public struct Resolution {
        public int width, height, refreshRate;
    }

    /// <summary>A display that lists one size at two refresh rates, as displays do.</summary>
    public static class Screen {
        public static Resolution[] resolutions = {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 144 },
        };
        public static Resolution currentResolution = resolutions[2];
        public static bool fullScreen = true;
        public static int width => currentResolution.width;
        public static int height => currentResolution.height;

        public static void SetResolution(int width, int height, bool fullscreen) {
            currentResolution.width = width;
            currentResolution.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Resources {
        /// <summary>The asset of that name in the Resources folder beside the program, null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new() {
            bool found = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }

    /// <summary>Orthographic, looking along z.</summary>
    public class Camera : Component {
        public float orthographicSize = 5;

        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.CompareTag("MainCamera"));

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Vector3 at = transform.position;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(at.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                at.y + (position.y / Screen.height * 2 - 1) * orthographicSize, at.z + position.z);
        }
    }

    /// <summary>Keeps its parameters; a trigger reads as a set bool.</summary>
    public class Animator : Component {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => bools[name] = true;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Rigidbody2D : Component {
        public Vector2 position {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void MovePosition(Vector2 position) => this.position = position;
    }

    /// <summary>A box of this size around the object's position; the object's scale is not applied.</summary>
    public class Collider2D : Component {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other) {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public void PlayOneShot(AudioClip clip) {
            if (clip != null) Console.WriteLine("play " + clip.name);
        }
    }
}
