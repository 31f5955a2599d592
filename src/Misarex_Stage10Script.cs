/*
 * After the Boss object is destroyed, shows the key and lowers Door at 2 units per second until
 * its Y is at or below -3.6.
 */
using UnityEngine;
//ステージ10のスクリプト
public class Misarex_Stage10Script : MonoBehaviour {

    [SerializeField]
    private GameObject Boss;
    [SerializeField]
    private GameObject key;
    [SerializeField]
    private GameObject Door;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(Boss == null)
        {
            // The key may already be gone, so it is checked before activating.
            if(key != null)
            {
                key.SetActive(true);
            }
            if(Door.transform.position.y > -3.6f)
            {
                Door.transform.position = new Vector3(Door.transform.position.x, Door.transform.position.y - Time.deltaTime * 2.0f, Door.transform.position.z);
            }
        }
	}
}
