// Stand-in for the Unity engine: keys, time, quitting, sound and animation. There is no keyboard,
// speaker or animation: Engine.Frame holds the keys, and the start shows the rest as text.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, S, W, Space, Escape, KeypadEnter, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static void Quit() => Engine.quitting = true;
    }

    public class AudioClip
    {
        public string name { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
    }

    public static class AudioSource
    {
        /// <summary>Records the clip's name in Engine.clipsPlayed.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.clipsPlayed.Add(clip.name);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }
}
