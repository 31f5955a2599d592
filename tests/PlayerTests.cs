/*
 * Plays Stage1 through the Play helpers and checks the player's walking, turning and jumping, the
 * Uchiwa tap and charge, the Fuurin pickup and its slowdown, and enemy contact down to a stage
 * reload. Each test starts with Ready, so 36 frames have passed, and time moves only by Run and
 * Tap at 60 frames a second.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void ArrowsWalkAndTurnThePlayerAndSpaceJumpsOnlyFromTheGround()
    {
        Ready("Stage1");
        var player = Player;
        var body = player.GetComponent<Rigidbody>();

        // Thirty frames to the right should land between x 2.5 and 3.5; as many to the left bring
        // the player back near 0.
        Run(0.5f, KeyCode.RightArrow);
        Assert.InRange(player.transform.position.x, 2.5f, 3.5f);
        Assert.True(player.transform.forward.x > 0.99f);
        Assert.True(player.animator.GetBool("Walk"));
        Run(0.5f, KeyCode.LeftArrow);
        Assert.InRange(player.transform.position.x, -0.5f, 0.5f);
        Assert.True(player.transform.forward.x < -0.99f);

        // A Tap spans 6 frames, which lowers the speed by about 0.98 under gravity; a jump in the
        // air would raise it instead.
        Tap(KeyCode.Space);
        Assert.True(body.velocity.y > 20);
        Run(1f);
        float rising = body.velocity.y;
        Tap(KeyCode.Space);
        Assert.True(body.velocity.y < rising);
    }

    [Fact]
    public void TapSwingsTheFanAndAFullChargeSendsWindThatEndsOnGround()
    {
        Ready("Stage1");
        var uchiwa = Player.Uchiwa;

        Tap(KeyCode.Z);
        Assert.True(uchiwa.activeSelf);
        Run(0.7f);
        Assert.False(uchiwa.activeSelf);
        Assert.True(GameObject.Find("Wind(Clone)") == null);

        // The box spans x 5.5 to 6.5 and y 0 to 6, ahead of the player, and is tagged Ground.
        Scenes.Box("Rock", new Vector3(6, 3, 0), new Vector3(1, 6, 1)).tag = "Ground";
        Run(1.2f, KeyCode.Z);
        Run(0.15f);
        var wind = GameObject.Find("Wind(Clone)");
        Assert.True(wind.transform.position.x > 1);
        Assert.True(wind.GetComponent<Collider>().enabled);
        Run(0.2f);
        Assert.False(wind.GetComponent<Collider>().enabled);
        Assert.False(wind.GetComponent<ParticleSystem>().isPlaying);
        Run(1f);
        Assert.True(wind == null);
    }

    [Fact]
    public void BellIsTakenAndXSlowsEnemiesForAWhile()
    {
        Ready("Stage1");
        var player = Player;
        var pickup = Scenes.Box("Bell", new Vector3(2, 1, 0), Vector3.one);
        pickup.AddComponent<Misarex_FuurinScript>();

        Run(0.5f, KeyCode.RightArrow);
        Assert.True(pickup == null);
        Assert.True(player.Fuurin);
        Assert.True(player.Get<GameObject>("FuurinObject").activeSelf);

        var enemy = GameObject.Find("SphereEnemy").transform;
        Tap(KeyCode.X);
        Assert.Equal(0.1f, player.enemyspeed);
        // At a tenth of the speed, the next 30 frames should move the enemy only 0.05 to 0.15.
        float x = enemy.position.x;
        Run(0.5f);
        Assert.InRange(Mathf.Abs(enemy.position.x - x), 0.05f, 0.15f);
        Run(0.5f);
        Assert.False(player.Fuurin);
        Run(5f);
        Assert.True(player.enemyspeed >= 1f);
    }

    [Fact]
    public void EnemyContactCostsHpKnocksBackGuardsAndAtZeroTheStageReloads()
    {
        Ready("Stage1");
        var stage = Stage;
        var player = Player;
        var enemy = GameObject.Find("SphereEnemy");
        enemy.GetComponent<galnerex_sphereEnemyController>().Set("speed", 0f);
        void Touch()
        {
            // Each touch places the enemy 0.5 right of the player and 0.75 up, so the knockback is
            // expected toward negative x.
            enemy.transform.position = player.transform.position + new Vector3(0.5f, 0.75f, 0);
            Run(0.1f);
        }

        Touch();
        Assert.Equal(2, stage.HP);
        Assert.True(player.GetComponent<Rigidbody>().velocity.x < 0);
        // A touch at once leaves HP at 2; after 2 seconds, a touch at HP 1 reaches 0.
        Touch();
        Assert.Equal(2, stage.HP);
        Run(2f);
        stage.HP = 1;
        Touch();
        Assert.Equal(0, stage.HP);
        Run(0.5f);
        Assert.InRange(Find<UnityEngine.UI.Image>("gameOver").color.a, 0.2f, 0.9f);
        Run(3f);
        Assert.Equal("Stage1", Scene);
        Assert.NotSame(stage, Stage);
        Assert.Equal(3, Stage.HP);
    }
}
