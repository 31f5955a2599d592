using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine keeps one world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes that the start builds, frame by frame, holding keys as a player would.</summary>
static class Play
{
    static Play() => Scenes.Register();

    public static void Load(string scene) => Host.Load(scene);

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Holds the keys for that long, at 60 frames a second.</summary>
    public static void Run(float seconds, params KeyCode[] keys)
    {
        Host.Hold(keys);
        for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--) Host.Step();
    }

    /// <summary>Presses a key and lets it go.</summary>
    public static void Tap(KeyCode key)
    {
        Run(0.05f, key);
        Run(0.05f);
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static Misarex_PlayerControler Player => Find<Misarex_PlayerControler>("Player");
    public static Solvavan_StageManager Stage => Find<Solvavan_StageManager>("StageManager");

    /// <summary>A stage after the half second before the player may move.</summary>
    public static void Ready(string stage)
    {
        Load(stage);
        Run(0.6f);
    }

    public static void MovePlayer(float x, float y = 0) => Player.transform.position = new Vector3(x, y, 0);
}
