/*
 * Lifts Ground01 in step with windmill03's air flow, and activates active01 and active02 once
 * windmill01 and windmill02 each exceed 600 AirFlow.
 */
using UnityEngine;
//ステージ8のスクリプト
public class Misarex_Stage08Script : MonoBehaviour {
    [SerializeField]
    private Misarex_WindMillController windmill01;
    [SerializeField]
    private Misarex_WindMillController windmill02;
    [SerializeField]
    private Misarex_WindMillController windmill03;
    [SerializeField]
    private GameObject active01;
    [SerializeField]
    private GameObject active02;
    [SerializeField]
    private GameObject Ground01;
    private float Height;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Ground Y is 2.2 plus AirFlow / 100, with the added height capped at 600; e.g. AirFlow
        // 250 puts the ground at y = 4.7.
        Height = windmill03.AirFlow / 100;
        if (Height > 600.0f)
        {
            Height = 600.0f;
        }
        Ground01.transform.position = new Vector3(Ground01.transform.position.x, 2.2f + Height, Ground01.transform.position.z);
        if (windmill01.AirFlow > 600.0f)
        {            
            active01.SetActive(true);
        }
        if (windmill02.AirFlow > 600.0f)
        {
            active02.SetActive(true);
        }
    }
}
