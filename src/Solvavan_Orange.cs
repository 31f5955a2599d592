/*
 * Makes an object hop repeatedly up from its starting position and destroys it after one trigger
 * hit from an object tagged "Uchiwa" or "Wind". The Jump coroutine keeps a per-frame velocity,
 * pulls it down each frame, and resets it with a new launch value whenever the object drops below
 * its start height. When referStageManager is set, the player's enemyspeed scales both the pull
 * and the step size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Water;

public class Solvavan_Orange : MonoBehaviour {

    [SerializeField] float jumpInterval;
    [SerializeField] float height;
    [SerializeField] bool randomize = true;
    [SerializeField] bool referStageManager = true;
    Misarex_PlayerControler player;
    Solvavan_StageManager TKO;

    int HP = 1;

    float velocity = 0;
    Vector3 defaultPositon;

    // Use this for initialization
    void Start() {
        defaultPositon = transform.position;

        velocity = height;
        StartCoroutine(Jump());

        if (referStageManager) {
            player = GameObject.FindWithTag("Player").GetComponent<Misarex_PlayerControler>();
            TKO = GameObject.Find("StageManager").GetComponent<Solvavan_StageManager>();
        }
    }

    IEnumerator Jump() {
        // With randomize on, the wait lies between half of jumpInterval and all of it; for
        // example, 2 s gives a wait of 1 to 2 s.
        yield return new WaitForSeconds(jumpInterval - (randomize ? jumpInterval * Random.value * 0.5f : 0));

        while (true) {
            if (referStageManager) {
                velocity -= Time.deltaTime * player.enemyspeed;
                // Velocity is the distance moved this frame, and it is multiplied by enemyspeed
                // again here, so enemyspeed affects both how fast the hop slows and how far each
                // frame moves.
                transform.Translate(0, velocity * player.enemyspeed, 0);

            } else {
                velocity -= Time.deltaTime;
                transform.Translate(0, velocity, 0);
            }


            if (transform.position.y < defaultPositon.y) {
                // With randomize on, the launch is height × (1 − 0.3 × random), which falls
                // between 70% and 100% of height. Without it the launch is fixed at 0.91 × height;
                // for example, 0.2 becomes 0.182.
                velocity = height - height * ((randomize) ? Random.value : 0.3f) * 0.3f;
                // Snapping back to the stored position makes every hop start from exactly the same
                // height.
                transform.position = defaultPositon;
                yield return new WaitForSeconds(jumpInterval - (randomize ? jumpInterval * Random.value * 0.5f : 0));
            }

            yield return null;
        }
    }

    private void Update() {
        // A hit only lowers HP; the destroy happens on the next Update.
        if (HP <= 0) {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter(Collider collider) {
        if (collider.gameObject.tag == "Uchiwa" || collider.gameObject.tag == "Wind") {
            HP--;
        }
    }
}
