/*
 * Drives the sphere enemy and the orange leather chaser through Stage1 with the statically
 * imported Play helpers, reading and forcing fields by name through Get and Set, then checking
 * positions, colors and the Stage counters after each step. Each test starts from Ready, and every
 * assertion depends on the order of the Run, Tap and MovePlayer calls before it.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void SphereEnemyTurnsAtAWallAndDiesToItsHits()
    {
        // presentScore is static, so it keeps its value between tests; it is zeroed before Ready
        // so that no score from an earlier test reaches the exact 2000 check at the end.
        Solvavan_Data.presentScore = 0;
        Ready("Stage1");
        var enemy = GameObject.Find("SphereEnemy");
        var controller = enemy.GetComponent<galnerex_sphereEnemyController>();
        Run(1.5f);
        // A negative speed after 1.5 seconds means the enemy has reversed, and the x range pins
        // where it is at that moment.
        Assert.True(controller.Get<float>("speed") < 0);
        Assert.InRange(enemy.transform.position.x, 15f, 18f);

        // Set returns the controller, so the calls chain; the tiny speed keeps the enemy almost
        // still beside the player, and hp 2 makes the second tap the killing one.
        controller.Set("speed", -0.01f).Set("sphereEnemyHp", 2);
        MovePlayer(enemy.transform.position.x - 1.8f);
        // The material is taken before any hit, so its emission color can be read as it flashes
        // red and then goes back to black 0.7 seconds later.
        var flash = enemy.GetComponent<Renderer>().material;
        Tap(KeyCode.Z);
        Assert.True(controller.Get<float>("speed") > 0);
        Assert.Equal(Color.red, flash.GetColor("_EmissionColor"));
        Run(0.7f);
        Assert.Equal(Color.black, flash.GetColor("_EmissionColor"));
        // The first hit reverses the enemy but counts no knock; only the kill below raises Knock
        // to 1 and Score to 2000.
        Assert.Equal(0, Stage.Knock);
        Tap(KeyCode.Z);
        Assert.True(enemy == null);
        Assert.Equal(1, Stage.Knock);
        Assert.Equal(2000, Stage.Score);
    }

    [Fact]
    public void OrangeLeatherChasesAndDropsOneKeyAndTheHoppingOrangeDiesToOneHit()
    {
        Ready("Stage1");
        MovePlayer(40);
        var key = Host.Prefab("MikanKey");
        key.AddComponent<BoxCollider>().isTrigger = true;
        key.AddComponent<galnerex_MikanKey>().Set("mikanParticle", Host.Prefab("MikanParticle"));
        // The chaser starts 4 units right of the player at 40, well inside the search range of 36
        // set below.
        var leather = Scenes.Box("OrangeLeather", new Vector3(44, 1, 0), Vector3.one);
        leather.AddComponent<AudioSource>();
        var chaser = leather.AddComponent<Lanveno_OrangeLeather>();
        chaser.mPlayerObj = Player.gameObject;
        chaser.mikanKey = key;
        chaser.isInstantiateKey = true;
        chaser.ol_MoveSpeed = 2;
        chaser.ol_SearchRange = 36;
        chaser.ol_MovePosX = 3;
        chaser.ol_MovePosY_max = 3;
        chaser.ol_MovePosNum = 2;
        leather.AddComponent<Lanveno_OrangeLeatherCollision>();
        var orange = Scenes.Box("Orange", new Vector3(41.5f, 1, 0), Vector3.one).AddComponent<Solvavan_Orange>()
            .Set("jumpInterval", 1f).Set("height", 0.1f);

        Run(1f);
        // After 1 second it has closed from 44 to between 41.5 and 42.5, so it has moved toward
        // the player and reached the orange at 41.5.
        Assert.InRange(leather.transform.position.x, 41.5f, 42.5f);
        // A single tap deactivates the chaser and destroys the orange at once.
        Tap(KeyCode.Z);
        Assert.False(leather.activeSelf);
        Assert.True(orange == null);
        // Walking right and then standing still lets the player reach the dropped key; Mikan must
        // be exactly 1, so only one key may be dropped.
        Run(0.6f, KeyCode.RightArrow);
        Run(0.5f);
        Assert.Equal(1, Stage.Mikan);
    }
}
