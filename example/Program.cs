// The start: plays the engine's part for the game's scripts on the stand-in engine. Reads key lines,
// "<seconds> [KEY ...]", from standard input, runs 60 frames a second with those keys held, and prints
// a line of the game's state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
string scene = "Title";
Host.Load(scene);
Console.WriteLine("load " + scene);

string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Host.Hold(words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
    for (int frame = (int)Math.Round(float.Parse(words[0], CultureInfo.InvariantCulture) * 60); frame > 0 && !Application.quitRequested; frame--)
    {
        Host.Step();
        if (SceneManager.GetActiveScene().name == scene) continue;
        scene = SceneManager.GetActiveScene().name;
        Console.WriteLine("load " + scene);
    }

    var player = GameObject.FindWithTag("Player");
    var stage = GameObject.Find("StageManager")?.GetComponent<Solvavan_StageManager>();
    if (player == null || stage == null)
    {
        Console.WriteLine(scene);
        continue;
    }
    var p = player.transform.position;
    Console.WriteLine($"{scene} player ({p.x:0.0;-0.0;0.0}, {p.y:0.0;-0.0;0.0}) HP {stage.HP} mikan {stage.Mikan} score {stage.Score} door {(stage.openDoor ? "open" : "shut")}");
}
if (Application.quitRequested) Console.WriteLine("quit");
