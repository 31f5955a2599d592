/*
 * Builds stage gimmicks either from a loaded stage or from bare GameObjects wired to a stage
 * script through Set, then advances time with Run and checks what each gimmick moves, shows or
 * hides. Every script gets all its references before the first Run. Windmills made by Windmill
 * carry only their controller, so tests drive them by writing AirFlow directly instead of blowing
 * wind at them. The water test ends by toggling a component and reading global shader keywords
 * straight after, with no Run in between.
 */
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;
using static Play;

public class GimmickTests
{
    /// <summary>
    /// Gives a bare windmill with no blades or collider, for tests that set AirFlow by hand.
    /// </summary>
    static Misarex_WindMillController Windmill(string name) =>
        new GameObject(name).AddComponent<Misarex_WindMillController>();

    [Fact]
    public void WindDrivesTheWindmillsPast600AndStage1RevealsJellyAndRaft()
    {
        Ready("Stage1");
        var manager = Find<Misarex_Stage_base01Manager>("Stage1Manager");
        MovePlayer(20);
        Run(1.2f, KeyCode.Z);
        Run(1f);
        // One 1.2 second charge of Z plus a second of settling leaves the flow between 300 and
        // 600, too low to reveal the jelly.
        Assert.InRange(manager.WindMill01.AirFlow, 300f, 600f);
        Assert.False(manager.Jelly.activeSelf);
        Run(1.2f, KeyCode.Z);
        Run(1f);
        // A second charge pushes the flow past 600, and only then are both the jelly and the raft
        // shown.
        Assert.True(manager.WindMill01.AirFlow > 600f);
        Assert.True(manager.Jelly.activeSelf);
        Assert.True(manager.Raft.activeSelf);
    }

    [Fact]
    public void Stage8LiftsGround01AndRevealsItsPlatforms()
    {
        Ready("Stage8");
        var mills = new[] { Windmill("Mill1"), Windmill("Mill2"), Windmill("Mill3") };
        var ground = new GameObject("Ground01");
        var platform = new GameObject("Active01");
        platform.SetActive(false);
        new GameObject("Stage08").AddComponent<Misarex_Stage08Script>().Set("windmill01", mills[0]).Set("windmill02", mills[1])
            .Set("windmill03", mills[2]).Set("active01", platform).Set("active02", new GameObject("Active02")).Set("Ground01", ground);
        // The first and third mills are set above 600 while the second keeps its default; after
        // one 0.05 second step the ground must already be at 12.2, so the lift is expected at once
        // and not eased in over time.
        mills[0].AirFlow = 700;
        mills[2].AirFlow = 1000;
        Run(0.05f);
        Assert.Equal(12.2f, ground.transform.position.y, 3);
        Assert.True(platform.activeSelf);
    }

    [Fact]
    public void Stage6DropsTheBarrierOfEachKeyTaken()
    {
        Ready("Stage6");
        var barriers = new[] { new GameObject("Barrier1"), new GameObject("Barrier2"), new GameObject("Barrier3") };
        new GameObject("Stage06").AddComponent<Misarex_Stage06Script>()
            .Set("colliderObj01", barriers[0]).Set("colliderObj02", barriers[1]).Set("colliderObj03", barriers[2])
            .Set("key01", GameObject.Find("MikanKey1")).Set("key02", GameObject.Find("MikanKey2")).Set("key03", GameObject.Find("MikanKey3"));
        // A second of walking right picks up only the first key, so only its barrier is destroyed
        // while the second remains.
        Run(1f, KeyCode.RightArrow);
        Assert.True(barriers[0] == null);
        Assert.False(barriers[1] == null);
    }

    [Fact]
    public void Stage10ShowsTheKeyAndSinksTheDoorAfterTheBoss()
    {
        Ready("Stage10");
        var boss = GameObject.Find("SphereEnemy");
        var key = new GameObject("Key");
        key.SetActive(false);
        var door = new GameObject("Gate");
        new GameObject("Stage10").AddComponent<Misarex_Stage10Script>().Set("Boss", boss).Set("key", key).Set("Door", door);
        // While the boss lives the key stays hidden; destroying it reveals the key within a second
        // and sinks the door to about -2.
        Run(0.5f);
        Assert.False(key.activeSelf);
        Object.Destroy(boss);
        Run(1f);
        Assert.True(key.activeSelf);
        Assert.InRange(door.transform.position.y, -2.1f, -1.9f);
    }

    [Fact]
    public void Stage12MovesToTheNextWindmillWithABell()
    {
        Ready("Stage12");
        var mills = new[] { Windmill("Mill1"), Windmill("Mill2"), Windmill("Mill3") };
        var bell = Host.Prefab("Bell");
        bell.AddComponent<Misarex_FuurinScript>();
        var enemy = new GameObject("Enemy");
        enemy.SetActive(false);
        new GameObject("Stage12").AddComponent<Misarex_Stage12Script>().Set("enemies", new[] { enemy }).Set("door", new GameObject("Gate"))
            .Set("windmill", System.Array.ConvertAll(mills, m => m.gameObject)).Set("wind", mills).Set("Fuurin", bell);
        // At the start only the first mill is meant to be active, so the second is checked as
        // hidden.
        Run(0.05f);
        Assert.False(mills[1].gameObject.activeSelf);
        // A flow of 650 on the current mill hides it, shows the next one with its flow set to 500,
        // and spawns a bell, found by its clone name.
        mills[0].AirFlow = 650;
        Run(0.05f);
        Assert.False(mills[0].gameObject.activeSelf);
        Assert.True(mills[1].gameObject.activeSelf);
        Assert.Equal(500f, mills[1].AirFlow);
        Assert.NotNull(GameObject.Find("Bell(Clone)"));
    }

    [Fact]
    public void GeyserRisesHoldsAndFalls()
    {
        Ready("Stage1");
        var water = new GameObject("Water");
        water.transform.parent = new GameObject("Geyser").transform;
        var geyser = water.transform.parent.gameObject.AddComponent<Lanveno_Geyser>();
        geyser.gWater = water;
        geyser.g_GeyserHeightUp = 3;
        geyser.g_KeepTime = 1;
        geyser.g_WaitTime = 0.5f;

        // By 1.5 seconds the water is at the top of its height of 3.
        Run(1.5f);
        Assert.InRange(water.transform.localPosition.y, 3f, 3.1f);
        // Half a second later it is still there, because g_KeepTime is 1.
        Run(0.5f);
        Assert.InRange(water.transform.localPosition.y, 3f, 3.1f);
        // At 2.8 seconds in total it must be on its way down, between 0.5 and 2.9.
        Run(0.8f);
        Assert.InRange(water.transform.localPosition.y, 0.5f, 2.9f);
    }

    [Fact]
    public void JumpPadLaunchesThePlayer()
    {
        Ready("Stage1");
        var pad = Scenes.Box("JumpPad", new Vector3(2, 0.25f, 0), new Vector3(1, 0.5f, 1));
        // The parent is created with an Animator component, since the pad is placed under that
        // parent before its controller is added.
        pad.transform.parent = new GameObject("PadStand", typeof(Animator)).transform;
        var audio = pad.AddComponent<AudioSource>();
        pad.AddComponent<galnerex_jumpGimmickController>().Set("jumpHeight", 15f).player = Player.gameObject;

        // Walking right for 0.4 seconds reaches the pad at x 2; it must play its sound and lift
        // the player above y 1.
        Run(0.4f, KeyCode.RightArrow);
        Assert.True(audio.isPlaying);
        Assert.True(Player.transform.position.y > 1);
    }

    [Fact]
    public void FullChargeOnTheRaftMovesIt()
    {
        Ready("Stage1");
        var raft = Find<Misarex_Stage_base01Manager>("Stage1Manager").Raft;
        raft.SetActive(true);
        // The player is placed at x 50 and given 0.3 seconds to settle, so OnRaft must be true
        // before the charge.
        MovePlayer(50, 0.5f);
        Run(0.3f);
        Assert.True(Player.OnRaft);
        Run(1.2f, KeyCode.Z);
        Run(0.3f);
        // After the full charge the raft is below x 48 and the player is still on it, within half
        // a unit of its x.
        Assert.True(raft.transform.position.x < 48);
        Assert.True(Player.OnRaft);
        Assert.Equal(raft.transform.position.x, Player.transform.position.x, 0.5f);
    }

    [Fact]
    public void WaterTileSetsQualityAndReflectionAndLightAndDisplacement()
    {
        Ready("Stage1");
        var water = new GameObject("Water");
        var waterBase = water.AddComponent<WaterBase>();
        waterBase.sharedMaterial = new Material();
        waterBase.waterQuality = WaterQuality.Medium;
        water.AddComponent<PlanarReflection>();
        var displace = water.AddComponent<Displace>();
        var light = new GameObject("Light");
        // The light is turned 50 degrees about x and then 30 about y, so its forward x is about
        // 0.32, far from zero, which makes the _WorldLightDir check meaningful.
        light.transform.rotation = Quaternion.Euler(50, 30, 0);
        water.AddComponent<SpecularLighting>().specularLight = light.transform;
        var tile = new GameObject("Tile", typeof(Renderer));
        tile.transform.parent = water.transform;
        // The tile at y -2 sets the reflection plane, so the mirror camera's y is 2 × -2 - cameraY
        // = -4 - cameraY.
        tile.transform.position = new Vector3(0, -2, 0);
        tile.AddComponent<WaterTile>();
        var camera = GameObject.Find("Camera").transform;
        // Pitching the camera 20 degrees gives forward y of about -0.34, so the mirror's forward y
        // should be about +0.34.
        camera.rotation = Quaternion.Euler(20, 0, 0);

        Run(0.05f);
        // Medium quality must leave only WATER_REFLECTIVE enabled.
        Assert.True(Shader.IsKeywordEnabled("WATER_REFLECTIVE"));
        Assert.False(Shader.IsKeywordEnabled("WATER_REFRACTIVE") || Shader.IsKeywordEnabled("WATER_SIMPLE"));
        var mirror = GameObject.Find("Reflection Camera").transform;
        Assert.Equal(-4f - camera.position.y, mirror.position.y, 3);
        Assert.Equal(camera.position.z, mirror.position.z, 3);
        Assert.Equal(-camera.forward.y, mirror.forward.y, 3);
        Assert.Equal(light.transform.forward.x, waterBase.sharedMaterial.GetVector("_WorldLightDir").x, 3);

        // Disabling and re-enabling Displace switches the vertex-displacement keywords
        // immediately, with no Run between.
        displace.enabled = false;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = true;
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
    }
}
