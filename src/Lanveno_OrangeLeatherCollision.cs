/*
 * Lowers the sibling Lanveno_OrangeLeather's ol_Hp by one whenever a trigger tagged Uchiwa or Wind
 * enters, and plays the attached sound for Uchiwa hits only. The enemy script handles death once
 * ol_Hp reaches zero.
 */
using UnityEngine;

//オレンジレザーの衝突判定フラグ変更
public class Lanveno_OrangeLeatherCollision : MonoBehaviour
{

    private Lanveno_OrangeLeather miyaML;
    private AudioSource AudioController;

    // Use this for initialization
    void Start()
    {
        miyaML = GetComponent<Lanveno_OrangeLeather>();
        AudioController = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        //プレイヤー攻撃時、棒攻撃判定あり
        if (other.tag == "Uchiwa")
        {
            AudioController.Play();

            miyaML.ol_Hp--;

            Debug.Log(other.tag);
        }

        if (other.tag == "Wind")
        {
            miyaML.ol_Hp--;
        }

        if (other.tag == "Player")
        {

        }

    }
}
