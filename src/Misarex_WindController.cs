using UnityEngine;
//プレーヤーの攻撃スクリプト
public class Misarex_WindController : MonoBehaviour {
    public float HoldCounter;
    public bool Direction;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        //移動処理
        this.transform.Translate(Direction ? -(Time.deltaTime * 60.0f)/2 : (Time.deltaTime * 60.0f) / 2 , (HoldCounter * HoldCounter) / 15, 0);
        //3秒たったら削除
        Destroy(gameObject,3.0f);
	}
    private void OnTriggerEnter(Collider other)
    {
        //地面に当たったら
        if(other.gameObject.tag == "Ground")
        {
            // Hitting ground stops further triggers and the particle emission, then removes the
            // wind after 1 second.
            GetComponent<Collider>().enabled = false;
            GetComponent<ParticleSystem>().Stop();
            Destroy(gameObject, 1.0f);
        }
    }
}
