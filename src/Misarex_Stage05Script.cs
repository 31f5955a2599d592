/*
 * Once the assigned windmill's AirFlow exceeds 600, activates all six Peel objects. It checks
 * every frame, and nothing here deactivates them again.
 */
using UnityEngine;
//ステージ5のスクリプト
public class Misarex_Stage05Script : MonoBehaviour {
    [SerializeField]
    private Misarex_WindMillController windmill;
    [SerializeField]
    private GameObject Peel01;
    [SerializeField]
    private GameObject Peel02;
    [SerializeField]
    private GameObject Peel03;
    [SerializeField]
    private GameObject Peel04;
    [SerializeField]
    private GameObject Peel05;
    [SerializeField]
    private GameObject Peel06;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(windmill.AirFlow > 600.0f)
        {
            Peel01.SetActive(true);
            Peel02.SetActive(true);
            Peel03.SetActive(true);
            Peel04.SetActive(true);
            Peel05.SetActive(true);
            Peel06.SetActive(true);
        }
    }
}
