using UnityEngine;
//即死ゾーンを作るスクリプト
public class Misarex_GameOverScript : MonoBehaviour {

    private Solvavan_StageManager TKO;
    // Use this for initialization
    void Start () {
        // Needs a scene object named exactly "StageManager".
        TKO = GameObject.Find("StageManager").GetComponent<Solvavan_StageManager>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // The game-over coroutine runs on this zone, so it stops if the zone is destroyed.
            StartCoroutine(TKO.GameOver());
        }
    }
}
