using UnityEngine;
//ステージ3のスクリプト
public class Misarex_Stage03Script : MonoBehaviour {
    [SerializeField]
    private Misarex_WindMillController windMill;
    [SerializeField]
    private GameObject Jelly;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Reveals the jelly once the windmill passes 600 AirFlow.
        if (windMill.AirFlow > 600.0f)
        {
            Jelly.SetActive(true);
        }
    }
}
