using UnityEngine;
//ステージ1のスクリプト
public class Misarex_Stage_base01Manager : MonoBehaviour {

    public Misarex_WindMillController WindMill01;
    public Misarex_WindMillController WindMill02;

    public GameObject Jelly;
    public GameObject Raft;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// 600 is the AirFlow each windmill must exceed. Once shown, objects are never hidden
		// again.
		if(WindMill01.AirFlow > 600.0f)
        {
            Jelly.SetActive(true);
        }
        if(WindMill02.AirFlow > 600.0f)
        {
            Raft.SetActive(true);
        }
	}
}
