// Stand-in for the Unity engine, which is not rebuilt: time, input, logging, the application,
// serialized fields and scene loading, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class JsonUtility
    {
        // Sets the public and [SerializeField] fields that the JSON names, as a scene load does.
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                FieldInfo f = objectToOverwrite.GetType().GetField(p.Name, Engine.Members);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    f.SetValue(objectToOverwrite, p.Value.Deserialize(f.FieldType));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public readonly record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Engine.buildList, sceneName));

        // Replaces the live objects; static fields stay.
        public static void LoadScene(int sceneBuildIndex)
        {
            active = new Scene(Engine.buildList[sceneBuildIndex], sceneBuildIndex);
            foreach (GameObject g in Engine.live) g.destroyed = true;
            Engine.live.Clear();
            Engine.build(active);
        }

        // Done when it returns.
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
    }
}
