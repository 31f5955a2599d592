/*
 * Reveals peels as the orange enemies fall in order. When enemy N's ol_Hp is at or below zero and
 * enemy N+1's is not exactly zero, peel N+1 is activated. These reads still work after an enemy
 * deactivates itself, because the component reference remains.
 */
using UnityEngine;
//ステージ11のスクリプト
public class Misarex_Stage11Script : MonoBehaviour {
    [SerializeField]
    private Lanveno_OrangeLeather Enemy01;
    [SerializeField]
    private Lanveno_OrangeLeather Enemy02;
    [SerializeField]
    private Lanveno_OrangeLeather Enemy03;
    [SerializeField]
    private Lanveno_OrangeLeather Enemy04;
    [SerializeField]
    private GameObject peel01;
    [SerializeField]
    private GameObject peel02;
    [SerializeField]
    private GameObject peel03;
    [SerializeField]
    private GameObject peel04;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(Enemy01.ol_Hp <= 0 && Enemy02.ol_Hp != 0)
        {
            peel02.SetActive(true);
        }
        if (Enemy02.ol_Hp <= 0 && Enemy03.ol_Hp != 0)
        {
            peel03.SetActive(true);
        }
        if (Enemy03.ol_Hp <= 0 && Enemy04.ol_Hp != 0)
        {
            peel04.SetActive(true);
        }
    }
}
