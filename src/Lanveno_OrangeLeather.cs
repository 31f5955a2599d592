/*
 * An enemy that wanders between random waypoints and chases the player once close enough. Its
 * speed is scaled by the player controller's enemyspeed. Start builds the waypoints: the first is
 * fixed at (-ol_MovePosX, ol_MovePosY_max), and the rest are random within the X and Y bounds.
 * Each frame, Update chooses between chasing and wandering, then checks ol_Hp, which the collision
 * script lowers; at zero it may drop a key and deactivates itself.
 */
using UnityEngine;

//プレイヤーを追跡してくる敵
//オレンジレザーの動きを担当
public class Lanveno_OrangeLeather : MonoBehaviour
{
    public GameObject mPlayerObj;

    public GameObject mikanKey;
    public float keyFallDownHeight;
    private GameObject mikanKeyGet;
    public bool isInstantiateKey;
    private bool isKeyInst;
    private Vector3 mikanInstPos;

    public int ol_Hp = 1;
    public float ol_MoveSpeed;
    public float ol_SearchRange;

    //オレンジレザーが動く位置
    public float ol_MovePosX;
    public float ol_MovePosY_max;
    public float ol_MovePosY_min;
    //上の範囲内で何個座標を作るか
    public int ol_MovePosNum;
    //目標の座標にこの距離まで近づいたら次の座標に移る
    public float ol_MoveChangeRange;

    private Vector3 playerPos;
    private Vector3 direction;
    /// <summary>
    /// ol_MovePosNum must be at least 1, because Start always writes index 0.
    /// </summary>
    private Vector3[] ol_MovePos;

    private int randomInt;

    private float toPlayerDistance;

    private Misarex_PlayerControler misarexPlayerCtrl;

    public GameObject debugCube;

    // Use this for initialization
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to
        // ol_MovePosNum - 1.
        randomInt = Random.Range(0, ol_MovePosNum);

        isKeyInst = true;
        misarexPlayerCtrl = GameObject.FindWithTag("Player").GetComponent<Misarex_PlayerControler>();



        ol_MovePos = new Vector3[ol_MovePosNum];
        ol_MovePos[0] = new Vector3(-ol_MovePosX, ol_MovePosY_max, 0);
        for (int i = 1; i < ol_MovePosNum; i++)
        {
            ol_MovePos[i] = new Vector3(Random.Range(-ol_MovePosX, ol_MovePosX), Random.Range(ol_MovePosY_min, ol_MovePosY_max), 0);
        }
        //最初に発射される向きを決める
        transform.LookAt(ol_MovePos[randomInt]);
        
        // A key is dropped only when dropping is enabled and a prefab is assigned; otherwise the
        // flag is cleared so the death branch skips Instantiate.
        if(isInstantiateKey && mikanKey != null)
        {
            mikanKeyGet = mikanKey;
        }
        else
        {
            isInstantiateKey = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("mKey = " + mikanKey);
        Debug.Log("isInstKey = " + isInstantiateKey);
        //プレイヤーとの距離
        toPlayerDistance = (transform.position - mPlayerObj.transform.position).sqrMagnitude;

        // Compared as a squared distance, so ol_SearchRange = 25 means a chase radius of 5 units.
        if (toPlayerDistance < ol_SearchRange)
        {
            transform.LookAt(mPlayerObj.transform.position);

            //プレイヤーと近距離であるなら止まる
            if ((transform.position - (mPlayerObj.transform.position)).sqrMagnitude < 1.0f)
            {
                transform.position = transform.position;
            }
            //プレイヤーの方向に動かす
            else
            {
                toPlayerDistance = (transform.position - mPlayerObj.transform.position).sqrMagnitude;

                // Aims one unit above the player's origin.
                playerPos = mPlayerObj.transform.position + new Vector3(0, 1.0f, 0);
                direction = playerPos - transform.position;
                direction = direction.normalized;
                transform.position = transform.position + direction * ol_MoveSpeed * misarexPlayerCtrl.enemyspeed * Time.deltaTime;
            }
        }
        //追跡範囲にいない場合の動き
        else
        {
            direction = ol_MovePos[randomInt] - transform.position;
            direction = direction.normalized;
            // Wander speed is a fixed 1 times enemyspeed, independent of ol_MoveSpeed.
            transform.position = transform.position + direction * 1.0f * misarexPlayerCtrl.enemyspeed * Time.deltaTime;

            // ol_MoveChangeRange is also a squared distance, and the newly drawn index may pick
            // the same waypoint again.
            if((transform.position - ol_MovePos[randomInt]).sqrMagnitude < ol_MoveChangeRange)
            {
                randomInt = Random.Range(0, ol_MovePosNum);

                transform.LookAt(ol_MovePos[randomInt]);
            }
        }

        //体力が0になったら死亡し非アクティブに
        if (ol_Hp <= 0)
        {
            // Clearing isKeyInst keeps a second key from being spawned.
            if(isKeyInst && isInstantiateKey)
            {
                Instantiate(mikanKeyGet, transform.position, transform.rotation);
                mikanInstPos = this.transform.position;
                gameObject.SetActive(false);
                isKeyInst = false;
            }
            else
            {
                gameObject.SetActive(false);
                isKeyInst = false;
            }
            
        }
    }
}
