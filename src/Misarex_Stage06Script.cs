/*
 * Destroys each barrier once its matching key object is gone: key01 releases colliderObj01, and
 * likewise for 02 and 03. Unity's overloaded null check makes a destroyed key compare equal to
 * null.
 */
using UnityEngine;
//ステージ6のスクリプト
public class Misarex_Stage06Script : MonoBehaviour {
    [SerializeField]
    private GameObject colliderObj01;
    [SerializeField]
    private GameObject colliderObj02;
    [SerializeField]
    private GameObject colliderObj03;
    [SerializeField]
    private GameObject key01;
    [SerializeField]
    private GameObject key02;
    [SerializeField]
    private GameObject key03;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        if(key01 == null)
        {            
            Destroy(colliderObj01);
        }
        if (key02 == null)
        {
            Destroy(colliderObj02);
        }
        if (key03 == null)
        {
            Destroy(colliderObj03);
        }
    }
}
