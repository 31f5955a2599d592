/*
 * Caches the children of the orange object at start and spins each one about its own Y axis at 20
 * degrees per second.
 */
using UnityEngine;

public class TitleBackGround : MonoBehaviour {

    [SerializeField] GameObject orange;
    GameObject[] oranges;

    // Use this for initialization
    void Start () {
        oranges = new GameObject[orange.transform.childCount];
		for(int i = 0; i < oranges.Length; i++) {
            oranges[i] = orange.transform.GetChild(i).gameObject;
        }


    }
	
	// Update is called once per frame
	void Update () {
        // Only children present when Start ran are cached, so ones added later don't spin.
        for(int i = 0; i < oranges.Length ; i++) {
            oranges[i].transform.Rotate(0, Time.deltaTime * 20, 0);
        }
	}
}
