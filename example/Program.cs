/*
 * Plays one run of the game: boots on MainMenu, presses Play, docks the player on the circle, then
 * on the square, launches it with Fire1, and touches the numbers first out of order and then in
 * order. Each Step prints its label, applies one input, runs a frame and prints the scene and
 * player state that result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the Unity player's part: loads the scenes, reports button presses and contacts, and runs a
// frame after each step. Everything printed is what the game's scripts changed.
Engine.Boot(Scenes.BuildList, Scenes.Build);
Step("MainMenu opened", () => { });
Step("Play pressed", () => Scenes.Menu.Play());
// Read after Play, since the builder sets Scenes.Game only when a scene named GameScene loads.
Scenes game = Scenes.Game;
Collider2D player = game.Player.GetComponent<Collider2D>();
Step("docked on the circle", () => Engine.Contact(player, game.Circle.GetComponent<Collider2D>()));
for (int i = 0; i < 6; i++) Step("the circle turns", () => { });
Step("Fire1: launched along the turn", () => Engine.Press("Fire1"));
Step("touched 2: left alone", () => Engine.Contact(player, game.Numbers[1].GetComponent<Collider2D>()));
Step("touched 1: taken", () => Engine.Contact(player, game.Numbers[0].GetComponent<Collider2D>()));
Step("docked on the square", () => Engine.Contact(player, game.Square.GetComponent<Collider2D>()));
Step("Fire1: launched the square's way", () => Engine.Press("Fire1"));
Step("touched 2: taken", () => Engine.Contact(player, game.Numbers[1].GetComponent<Collider2D>()));
Step("touched 3: the stage ends", () => Engine.Contact(player, game.Numbers[2].GetComponent<Collider2D>()));

static void Step(string what, Action action)
{
    Console.WriteLine("== " + what);
    action();
    GameObject player = GameObject.FindGameObjectWithTag("Player");
    // Sampled before the frame, because Engine.Frame first clears every AudioSource's isPlaying.
    bool sound = player && player.GetComponent<AudioSource>().isPlaying;
    Engine.Frame();
    Scene scene = SceneManager.GetActiveScene();
    // With no active Player-tagged object, as in MainMenu or an empty stage, only the scene name
    // and build index are printed.
    Console.WriteLine(!player ? $"   scene {scene.name} ({scene.buildIndex})" :
        $"   scene {scene.name}, player at {player.transform.position} turned {player.transform.eulerAngles.z:0.#}, " +
        $"velocity {player.GetComponent<Rigidbody2D>().velocity}, HUD [{Scenes.Game.Hud.GetComponent<Text>().text}], " +
        $"sound {(sound ? "played" : "-")}");
}
