/*
 * When the player enters the trigger, plays a sound and the parent's animation, then launches the
 * player straight up at jumpHeight.
 */
using UnityEngine;

public class galnerex_jumpGimmickController : MonoBehaviour
{
    public GameObject player; //プレイヤーのオブジェクト
    Rigidbody playerRb; //プレイヤーのRigidbody
    [SerializeField]float jumpHeight; //ジャンプギミックの強さ
    AudioSource AudioController;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        playerRb = player.GetComponent<Rigidbody>(); //プレイヤーのRigidbodyを取得
        anim = transform.parent.GetComponent<Animator>();
        AudioController = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col) 
{
    if(col.gameObject.CompareTag("Player"))
    {  
        AudioController.Play();
        anim.Play(0);
        // Assigns rather than adds velocity, so horizontal motion and any falling speed are
        // cancelled.
        playerRb.velocity = new Vector3(0,jumpHeight,0);//プレイヤーにジャンプ力を加える。
    }
}
}
