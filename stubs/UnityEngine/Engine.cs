// Stand-in for the Unity engine: its player loop, which the start drives a frame at a time.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitting { get; internal set; }
        public static List<string> clipsPlayed { get; } = new List<string>();

        /// <summary>Forgets the scene that was loaded, as loading a new one does.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            started.Clear();
            clipsPlayed.Clear();
            quitting = false;
        }

        /// <summary>
        /// Runs one frame with these keys held: Start on each behaviour not yet started, then Update
        /// on each, in the order they were added.
        /// </summary>
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                Call(behaviour, "Update");
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
