using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The build's scenes. MainMenu and GameScene are made in code as their scene files would hold
// them; the further stages and Thx4P are not written and load empty.
public class Scenes
{
    public static readonly string[] BuildList =
        { "MainMenu", "GameScene", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6", "Thx4P" };

    public static SceneTransitions Menu;
    public static Scenes Game;

    public GameObject Player, Circle, Square, Bounds, Hud, Panel;
    public GameObject[] Numbers = new GameObject[3];
    public SceneTransitions Transitions;

    // Handed to the engine, which calls it for each scene it loads.
    public static void Build(Scene scene)
    {
        if (scene.name == "MainMenu") Menu = Script<SceneTransitions>(new GameObject(), "{}");
        if (scene.name == "GameScene") Game = new Scenes();
    }

    Scenes()
    {
        Player = MakePlayer(0, -4);
        Circle = Thing("Untagged", 0, 0, 2);
        Script<Circle>(Circle, "{\"rotateSpeed\": 5}").playerTri = Player.transform;
        Square = Thing("Untagged", 8, 0, 2);
        Script<Square>(Square, "{\"direction\": 1}").playerTri = Player.transform;
        for (int n = 1; n <= 3; n++)
        {
            Numbers[n - 1] = Thing("Number", 3 * n, 4, 1);
            Script<Numbers>(Numbers[n - 1], "{\"number\": " + n + ", \"movementOffsetY\": 0.5, \"bounceSpeed\": 1}");
        }
        Bounds = Thing("Bounds", 0, -20, 40);
        Hud = new GameObject();
        Hud.AddComponent<Text>();
        Hud.AddComponent<UINum>();
        Panel = new GameObject();
        Panel.SetActive(false);
        Transitions = Script<SceneTransitions>(new GameObject(), "{\"lastCollectedNumber\": 3}");
        Transitions.panelStageSelect = Panel.transform;
    }

    public static GameObject MakePlayer(float x, float y)
    {
        GameObject player = Thing("Player", x, y, 1);
        Script<Tri>(player, "{\"triSpeed\": 10}");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        return player;
    }

    public static GameObject Thing(string tag, float x, float y, float size)
    {
        GameObject thing = new GameObject { tag = tag };
        thing.transform.position = new Vector3(x, y, 0);
        thing.AddComponent<Collider2D>();
        thing.AddComponent<Renderer>().bounds.size = new Vector3(size, size, 0);
        return thing;
    }

    // The serialized fields that a scene file holds, set as the scene load sets them.
    public static T Script<T>(GameObject thing, string fields) where T : MonoBehaviour, new()
    {
        T script = thing.AddComponent<T>();
        JsonUtility.FromJsonOverwrite(fields, script);
        return script;
    }
}
