/*
 * Activates Peel01 when windmill01's AirFlow exceeds 600, and Peel02 when windmill02's does. The
 * two are checked independently each frame.
 */
using UnityEngine;
//ステージ7のスクリプト
public class Misarex_Stage07Script : MonoBehaviour {
    [SerializeField]
    private Misarex_WindMillController windmill01;
    [SerializeField]
    private Misarex_WindMillController windmill02;
    [SerializeField]
    private GameObject Peel01;
    [SerializeField]
    private GameObject Peel02;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (windmill01.AirFlow > 600.0f)
        {
            Peel01.SetActive(true);
        }
        if (windmill02.AirFlow > 600.0f)
        {
            Peel02.SetActive(true);
        }
    }
}
