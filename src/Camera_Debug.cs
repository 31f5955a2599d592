using UnityEngine;

//カメラ制御
public class Camera_Debug : MonoBehaviour {

    public GameObject Player;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Follows the player on x and y, 10 units back on z.
        this.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, Player.transform.position.z -(10.0f));

    }
}
