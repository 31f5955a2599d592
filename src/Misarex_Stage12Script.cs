/*
 * A timed stage that spawns the enemy prefabs in turn every two seconds. After 180 seconds the
 * door lowers at 1 unit per second down to -3.6. It also cycles windmills, keeping only the
 * current one active and spawning a wind-chime each time that windmill's AirFlow passes 600.
 */
using UnityEngine;
//ステージ12のスクリプト
public class Misarex_Stage12Script : MonoBehaviour {
    [SerializeField]
    private GameObject[] enemies;
    [SerializeField]
    private GameObject door;

    [SerializeField]
    private GameObject[] windmill;
    [SerializeField]
    private Misarex_WindMillController[] wind;
    [SerializeField]
    private GameObject Fuurin;
    private float timer;
    private float enemyTime;
    private int EnemyNo;
    private int windmillCounter;
    // Use this for initialization
    void Start () {
        timer = 0;
        windmillCounter = 0;
    }
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        enemyTime += Time.deltaTime;

        if(enemyTime >= 2.0f)
        {
            // Wraps before indexing, so with three prefabs the spawn order is 0, 1, 2, 0, ...
            if (EnemyNo == enemies.Length)
            {
                EnemyNo = 0;
            }

            var enemy = Instantiate(enemies[EnemyNo]);
            enemy.SetActive(true);
            EnemyNo++;
            enemyTime = 0.0f;
        }

        if(timer > 180.0f)
        {
            if (door.transform.position.y > -3.6f)
            {
                door.transform.position = new Vector3(door.transform.position.x, door.transform.position.y - Time.deltaTime, door.transform.position.z);
            }
        }
        
        //風車
        for (int i = 0; i < windmill.Length; i++)
        {
            if (i != windmillCounter)
            {
                windmill[i].SetActive(false);
            }
            else
            {
                windmill[i].SetActive(true);
                if (wind[windmillCounter].AirFlow > 600.0f)
                {
                    Instantiate(Fuurin);
                    // Moves to the next windmill, wrapping after index 2, and sets its AirFlow to
                    // 500, just below the 600 trigger, so it must be blown further before the next
                    // chime spawns.
                    windmillCounter++;
                    if (windmillCounter > 2)
                    {
                        windmillCounter = 0;
                    }
                    wind[windmillCounter].AirFlow = 500.0f;
                }
            }
            
        }
    }
}
