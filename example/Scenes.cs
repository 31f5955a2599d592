using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scenes that the scripts load by name, as Unity would load their scene files:
/// only the objects that the scripts look up, art as blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Scenes["Title"] = Title;
        // Info and Result hold the Title's menu: Z there goes back to the Title.
        Host.Scenes["Info"] = Title;
        Host.Scenes["Result"] = Title;
        for (int i = 1; i <= Solvavan_Data.StageCount; i++)
        {
            int number = i;
            Host.Scenes["Stage" + number] = () => Stage(number);
        }
    }

    static GameObject Ui(string name, Transform parent = null)
    {
        var ui = new GameObject(name, typeof(RectTransform));
        ui.transform.parent = parent;
        return ui;
    }

    static Image Picture(string name, Transform parent = null) => Ui(name, parent).AddComponent<Image>();

    /// <summary>A box collider on its own object; a trigger unless solid.</summary>
    public static GameObject Box(string name, Vector3 position, Vector3 size, bool solid = false)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        var collider = box.AddComponent<BoxCollider>();
        collider.size = size;
        collider.isTrigger = !solid;
        return box;
    }

    // The mask covers the screen as a scene opens; FadeOut shrinks it.
    static void Mask() => Picture("SceneChangeImageMask").rectTransform.sizeDelta = new Vector2(2000, 2000);

    static void Title()
    {
        Mask();
        var manager = new GameObject("TitleManager", typeof(AudioSource), typeof(AudioSource));
        var logo = Picture("Logo");
        logo.color = new Color(1, 1, 1, 0);
        var buttons = new Image[3];
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i] = Picture(new[] { "Start", "Info", "Exit" }[i]);
            buttons[i].rectTransform.localPosition = new Vector3(220, -80 * i, 0);
            buttons[i].rectTransform.sizeDelta = new Vector2(300, 60);
        }
        manager.AddComponent<TitleManager>().Set("select", new AudioClip()).Set("logo", logo).Set("buttons", buttons);

        var oranges = new GameObject("Oranges");
        for (int i = 0; i < 3; i++) new GameObject("Orange").transform.parent = oranges.transform;
        new GameObject("TitleBackGround").AddComponent<TitleBackGround>().Set("orange", oranges);
    }

    /// <summary>
    /// A stage along x on a Ground from -10 to 90: the player at 0, keys at 3, 6 (high) and 30, a sphere
    /// enemy between two markers at 11 and 19, the door at 36. Stage1 adds its windmills at 22 and 26.
    /// </summary>
    static void Stage(int number)
    {
        Mask();
        var stageManager = new GameObject("StageManager").AddComponent<Solvavan_StageManager>()
            .Set("mikanGauge3Sprites", new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
        var life = Ui("lifeGauge");
        Picture("Frame", life.transform);
        Picture("Fill", life.transform);
        var mikan = Ui("mikanGauge");
        Picture("Back", mikan.transform);
        Picture("Fill", mikan.transform);
        Picture("Frame", mikan.transform);
        Ui("scoreText").AddComponent<Text>();
        Picture("gameOver").color = new Color(1, 1, 1, 0);

        Box("Ground", new Vector3(40, -1, 0), new Vector3(100, 2, 4), solid: true).tag = "Ground";
        var player = Player(stageManager);
        new GameObject("Camera", typeof(Camera)).AddComponent<Camera_Debug>().Player = player.gameObject;

        var particle = Host.Prefab("MikanParticle");
        particle.AddComponent<ParticleSystem>();
        var keys = new[] { new Vector3(3, 1, 0), new Vector3(6, 8, 0), new Vector3(30, 1, 0) };
        for (int i = 0; i < keys.Length; i++)
            Box("MikanKey" + (i + 1), keys[i], new Vector3(1.5f, 1.5f, 1.5f)).AddComponent<galnerex_MikanKey>().Set("mikanParticle", particle);
        var door = Box("Door", new Vector3(36, 2, 0), new Vector3(2, 4, 1));
        door.AddComponent<Animator>().enabled = false;
        door.AddComponent<galnerex_doorGimmickController>();

        Box("Marker", new Vector3(11, 1, 0), Vector3.one);
        Box("Marker", new Vector3(19, 1, 0), Vector3.one);
        var enemy = Box("SphereEnemy", new Vector3(15, 0.75f, 0), new Vector3(1.5f, 1.5f, 1.5f));
        enemy.tag = "Enemy";
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<Renderer>();
        enemy.AddComponent<galnerex_sphereEnemyController>().Set("speed", 2f).Set("rotate", 30f).Set("sphereEnemyHp", 1);

        if (number != 1) return;
        var manager = new GameObject("Stage1Manager").AddComponent<Misarex_Stage_base01Manager>();
        manager.WindMill01 = Box("WindMill01", new Vector3(22, 3, 0), new Vector3(2, 6, 1)).AddComponent<Misarex_WindMillController>();
        manager.WindMill02 = Box("WindMill02", new Vector3(26, 3, 0), new Vector3(2, 6, 1)).AddComponent<Misarex_WindMillController>();
        manager.Jelly = new GameObject("Jelly");
        manager.Jelly.SetActive(false);
        manager.Raft = Box("Raft", new Vector3(50, 0.25f, 0), new Vector3(3, 0.5f, 2), solid: true);
        manager.Raft.tag = "Raft";
        manager.Raft.AddComponent<Rigidbody>().useGravity = false;
        manager.Raft.AddComponent<Misarex_RaftController>().Set("misarex", player);
        manager.Raft.SetActive(false);
    }

    /// <summary>
    /// The player: children Uchiwa (0), body renderer (1), the two charge particles and the bell.
    /// </summary>
    static Misarex_PlayerControler Player(Solvavan_StageManager stageManager)
    {
        var player = Box("Player", Vector3.zero, new Vector3(1, 2, 1), solid: true);
        player.tag = "Player";
        player.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();

        var uchiwa = Box("Uchiwa", Vector3.zero, new Vector3(1.5f, 2, 1.5f));
        uchiwa.tag = "Uchiwa";
        uchiwa.transform.parent = player.transform;
        uchiwa.transform.localPosition = new Vector3(0, 1, 1);
        uchiwa.AddComponent<Misarex_EnemyBurst>();
        uchiwa.SetActive(false);
        new GameObject("Body", typeof(Renderer)).transform.parent = player.transform;
        var charge = new GameObject("Charge", typeof(ParticleSystem));
        var chargeOrange = new GameObject("ChargeOrange", typeof(ParticleSystem));
        var bell = new GameObject("Fuurin");
        foreach (var child in new[] { charge, chargeOrange, bell })
        {
            child.transform.parent = player.transform;
            child.SetActive(false);
        }

        var wind = Host.Prefab("Wind");
        wind.tag = "Wind";
        wind.AddComponent<BoxCollider>().isTrigger = true;
        wind.AddComponent<ParticleSystem>();
        wind.AddComponent<Misarex_WindController>();

        var controller = player.AddComponent<Misarex_PlayerControler>();
        controller.Player = player;
        controller.WindPrefab = wind;
        controller.Uchiwa = uchiwa;
        controller.particle = charge;
        controller.particleOrange = chargeOrange;
        controller.animator = player.AddComponent<Animator>();
        controller.solvavan = stageManager;
        controller.Set("FuurinObject", bell).Set("PlayerAudio", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });
        return controller;
    }
}
