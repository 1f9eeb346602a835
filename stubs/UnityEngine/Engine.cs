// Stand-in for the Unity engine, which is not rebuilt: the engine's part that a host calls.
// A host boots it with the build's scene list and a builder for each loaded scene, then drives
// frames, button presses and the contacts that a physics engine would report.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static string[] buildList;
        internal static Action<Scene> build;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static bool QuitRequested { get; internal set; }

        // Starts over with a fresh clock and loads scene 0.
        public static void Boot(string[] scenes, Action<Scene> builder)
        {
            Time.time = 0;
            Time.timeScale = 1;
            Input.pressed.Clear();
            QuitRequested = false;
            buildList = scenes;
            build = builder;
            SceneManager.LoadScene(0);
        }

        // Held down for the next frame only.
        public static void Press(string buttonName) => Input.pressed.Add(buttonName);

        // Start for each new script, then FixedUpdate unless paused, then Update.
        public static void Frame(float deltaTime = 0.02f)
        {
            foreach (AudioSource a in live.SelectMany(g => g.components).OfType<AudioSource>()) a.isPlaying = false;
            List<MonoBehaviour> scripts = live.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            if (Time.timeScale != 0) foreach (MonoBehaviour s in scripts) Send(s, "FixedUpdate");
            foreach (MonoBehaviour s in scripts) Send(s, "Update");
            Time.time += deltaTime * Time.timeScale;
            Input.pressed.Clear();
        }

        // Two colliders touch: each object's scripts get the other's collider.
        public static void Contact(Collider2D a, Collider2D b)
        {
            foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter2D", b);
            foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter2D", a);
        }

        // A script that left, or whose object left, gets no more messages.
        static void Send(MonoBehaviour s, string message, params object[] args)
        {
            if (s) s.GetType().GetMethod(message, Members)
                ?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
