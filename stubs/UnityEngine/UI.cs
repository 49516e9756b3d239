// A stand-in for the Unity engine, which can't be had here: the UI widgets and the audio mixer
// that the game's scripts use, holding their values with nothing drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    /// <summary>Keeps its value within its range.</summary>
    public class Slider : Component {
        float max = 1, current;
        public float minValue;

        public float maxValue {
            get => max;
            set { max = value; this.value = current; }
        }

        public float value {
            get => current;
            set => current = Math.Max(minValue, Math.Min(max, value));
        }
    }

    public class Text : Component {
        public string text;
    }

    public class Dropdown : Component {
        public List<string> options = new List<string>();
        public int value;
        public string captionText;

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> options) => this.options.AddRange(options);
        public void RefreshShownValue() => captionText = options[value];
    }
}

namespace UnityEngine.Audio {
    public class AudioMixer : Object {
        Dictionary<string, float> exposed = new Dictionary<string, float>();

        public AudioMixer(params string[] exposedParameters) {
            foreach (var parameter in exposedParameters) exposed[parameter] = 0;
        }

        /// <summary>False, and nothing set, for a parameter that isn't exposed.</summary>
        public bool SetFloat(string name, float value) {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}
