using UnityEngine;
//風鈴獲得スクリプト
public class Misarex_FuurinScript : MonoBehaviour {
    private Misarex_PlayerControler player;
    // Use this for initialization
    void Start () {
        player = GameObject.FindWithTag("Player").GetComponent<Misarex_PlayerControler>();
    }
	
	// Update is called once per frame
	void Update () {
        // Spins at 200 degrees per second.
        this.transform.Rotate(0.0f, Time.deltaTime * 200.0f, 0.0f);
	}
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Gives the player the bell, then removes the pickup so it is taken only once.
            player.Fuurin = true;
            Destroy(this.gameObject);
        }
    }
}
