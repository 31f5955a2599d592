/*
 * Central player controller. While the stage manager allows control, it runs a two-state machine
 * (idle, charging) that moves, jumps, uses the wind-chime and charges the fan; releasing Z swings
 * the fan and, after a full charge, spawns a wind projectile. It also shares state with other
 * scripts: enemyspeed scales enemy movement, Attack and Direction drive the raft, the pickup sets
 * Fuurin, and enemy contact lowers the manager's HP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//プレーヤーの大元
public class Misarex_PlayerControler : MonoBehaviour {
    public GameObject Player;
    public GameObject WindPrefab;
    public GameObject Uchiwa;
    private Rigidbody PlayerRigid;
    private Renderer PlayerRenderer;
    public GameObject particle;
    public GameObject particleOrange;
    public Animator animator;
    private float h;

    public float perspeed = 0.1f;
    /// <summary>
    /// Multiplier read by enemies; the wind-chime drops it to 0.1 and IFuurin brings it back to 1.
    /// </summary>
    public float enemyspeed = 1.0f;

   public bool Direction;              //右がfalse、左がtrue
   public bool damaged;
    private bool flash;
    public bool Attack;
    public bool OnRaft;
    public bool Fuurin;
    [SerializeField]
    private GameObject FuurinObject;
    public Solvavan_StageManager solvavan;
    private float HoldCounter;
    /// <summary>
    /// Charge threshold in seconds; HoldCounter must exceed it for a charged attack.
    /// </summary>
    public const int HoldCountMax = 1;
    [SerializeField]
    private AudioClip[] PlayerAudio;
    private AudioSource audio;

    public enum PlayerState
    {
        idle,
        attack,
    }

    private PlayerState playerstate;

    [SerializeField]
    bool air;

    // Use this for initialization
    void Start () {
        PlayerRigid = Player.GetComponent<Rigidbody>();
        // Takes the renderer of the second child, which the damage flash recolors.
        PlayerRenderer = this.transform.GetChild(1).gameObject.GetComponent<Renderer>();
        HoldCounter = 0;
        Attack = false;
        audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        //プレーヤーが制御可能なら
        if (solvavan.CanControll)
        {
            //ステートマシーン
            switch (playerstate)
            {
                //待機状態の処理
                case PlayerState.idle:
                    PlayerMove();
                    PlayerJump();
                    PlayerDamage();
                    PlayerFuurin();

                    //真空波チャージ移行キー
                    if(Input.GetKeyDown(KeyCode.Z))
                    {
                        // The first call switches to the attack state and starts charging; from
                        // then on the attack case keeps calling it.
                        PlayerAttackHold();
                    }

                    break;
                //チャージ状態の処理
                case PlayerState.attack:
                    PlayerMove();
                    PlayerJump();
                    PlayerFuurin();
                    PlayerDamage();
                    // Runs every frame of the attack state, adding deltaTime to HoldCounter.
                    PlayerAttackHold();
                    
                    if (Input.GetKeyUp(KeyCode.Z))
                    {
                        PlayerAttack();
                    }

                    break;
                default:
                    break;
            }
            
            //プレーヤーの向き
            if (Direction)
            {
                Player.transform.rotation = Quaternion.Euler(0.0f, -90.0f, 0.0f);
            }
            else
            {
                Player.transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
            }

            //プレーヤーが落下したら
            if (PlayerRigid.velocity.y < 0.0f)
            {
                // Subtracts 2.5 from vertical velocity on every falling frame, so falls speed up
                // beyond gravity.
                PlayerRigid.velocity -= new Vector3(0.0f, 2.5f, 0.0f);
            }


            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
            {
                animator.SetBool("Walk", true);
            }
            else
            {
                animator.SetBool("Walk", false);
            }
        }

        //風凛を持っているなら出現
        if (Fuurin)
        {
            FuurinObject.SetActive(true);
        }
        else
        {
            FuurinObject.SetActive(false);
        }

        // Pins the player to z = 0 so movement stays on the 2D plane.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0.0f);
        //HPが0の場合、PlayerMotion無効化
        if (solvavan.HP <= 0)
        {
            animator.enabled = false;
        }
        //HP回復キー
        if (Input.GetKey(KeyCode.O))
        {
            solvavan.HP = 3;
        }
    }
    //敵との接触を判定
    private void OnCollisionEnter(Collision other)
    {

        // The damaged flag stops another hit from starting a second coroutine until DamagedWait
        // clears it.
        if (other.gameObject.tag == "Enemy" && !damaged)
        {
            damaged = true;
            StartCoroutine(DamagedWait());
        }
    }
    private void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Raft")
        {
            air = false;
        }

        if (collision.gameObject.tag == "Raft")
        {
            OnRaft = true;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Enemy" && !damaged)
        {
            damaged = true;
            StartCoroutine(DamagedWait());
        }
    }
    private void OnTriggerExit(Collider other)
    {

    }
    //Groundとの衝突解除を判定&空中判定
    private void OnCollisionExit(Collision collision)
    {
        // Leaving any collider marks the player airborne; OnCollisionStay clears it again on the
        // next contact with Ground or Raft.
        air = true;
        if(collision.gameObject.tag == "Raft")
        {
            OnRaft = false;
        }
    }

    //プレイヤーの移動処理
    private void PlayerMove()
    {
        //プレーヤーの左右入力値の取得
        h = Input.GetAxis("Horizontal");
        //右向き
        if (h > 0)
        {
            Direction = false;
        }
        //左向き
        else if (h < 0)
        {
            Direction = true;
        }
        //プレーヤーの移動
        this.transform.Translate(h * perspeed, 0.0f, 0.0f, Space.World);
    }

    //プレイヤージャンプ処理
    private void PlayerJump()
    {
        //スペースキーが入力され&&接地していた場合
        if (Input.GetKeyDown(KeyCode.Space) && !air)
        {
            //ジャンプ処理
            PlayerRigid.velocity = new Vector3(0.0f, 25.0f, 0.0f);
            // PlayerAudio must hold at least four clips, since indices 0 to 3 are played.
            audio.PlayOneShot(PlayerAudio[1]);
        }
    }

    //風凛関数
    private void PlayerFuurin()
    {
        if(Input.GetKeyDown(KeyCode.X) && Fuurin)
        {
            animator.SetTrigger("Fu-rinTrigger");
            audio.PlayOneShot(PlayerAudio[2]);
            // Slows enemies to a tenth of their speed.
            enemyspeed = 0.1f;
            StartCoroutine(IFuurin());
        }
    }

    //攻撃のチャージ処理
    private void PlayerAttackHold()
    {
        particle.SetActive(true);
        if (playerstate == PlayerState.idle)
        { playerstate = PlayerState.attack; }
        //チャージ処理
        HoldCounter += 1.0f * Time.deltaTime;
        if (HoldCounter > HoldCountMax)
        {
            particle.GetComponent<ParticleSystem>().Stop();
            particleOrange.SetActive(true);
        }
    }

    //攻撃処理
    private void PlayerAttack()
    {
       animator.SetTrigger("UchiwaTrigger");
        StartCoroutine(AttackCoroutine());
        playerstate = PlayerState.idle;
        
    }

    //被弾処理
    private void PlayerDamage()
    {
        // Swaps the emission between red and black every frame while damaged, giving a flicker.
        if(damaged)
        {
            if(flash == true)
            {
                PlayerRenderer.material.SetColor("_EmissionColor", Color.black);
                flash = false;
            }
            else
            {
                PlayerRenderer.material.SetColor("_EmissionColor", Color.red);
                flash = true;
            }
        }
        
        
    }
    void WindGenerator()
    {
        var x = this.transform.position.x;
        // Spawns the wind one unit ahead in the facing direction and 1.5 above the player; the
        // wind squares the charge time it receives to set its upward drift.
        var wind = Instantiate(WindPrefab,new Vector3(Direction ? x - 1.0f : x + 1.0f, Player.transform.position.y + 1.5f , 0),Quaternion.identity);
        wind.GetComponent<Misarex_WindController>().HoldCounter = HoldCounter;
        wind.GetComponent<Misarex_WindController>().Direction = Direction;
    }

    /// <summary>
    /// The chime vanishes after 1 s and enemies stay slowed 4 s more. enemyspeed then climbs by
    /// deltaTime each frame, taking about 0.9 s to go from 0.1 back to 1.
    /// </summary>
    IEnumerator IFuurin()
    {
        yield return new WaitForSeconds(1f);

        Fuurin = false;

        yield return new WaitForSeconds(4f);

        while (true)
        {
            if (enemyspeed < 1.0f)
            {
                enemyspeed += Time.deltaTime;
            }

            if(enemyspeed >= 1.0f)
            {
                break;
            }

            yield return null;
        }

    }

    //被弾処理のタイマー
    IEnumerator DamagedWait()
    {
        solvavan.HP--;
        audio.PlayOneShot(PlayerAudio[3]);
        // Knocks the player back away from the facing direction: facing left (true) pushes +4 on
        // X, plus 7 upward.
        PlayerRigid.velocity = new Vector3(Direction ? 4.0f : -4.0f, 7.0f, 0.0f);

        yield return new WaitForSeconds(2f);
        //ダメージ硬直後に攻撃キーを押し続けていたら攻撃のチャージモードに↓行くように
        if(Input.GetKey(KeyCode.Z))
        {
            playerstate = PlayerState.attack;
        }
        else
        {
            playerstate = PlayerState.idle;
        }
        PlayerRenderer.material.SetColor("_EmissionColor", Color.clear);
        damaged = false;
    }

    //攻撃のタイマー
    IEnumerator AttackCoroutine()
    {
        // Attack is true for only the first 0.1 s of the swing, and only for a charged swing made
        // while standing on a raft; the raft script reads it to push the raft.
        if(HoldCounter > HoldCountMax && OnRaft)
        {
            Attack = true;
        }
        Uchiwa.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        audio.PlayOneShot(PlayerAudio[0]);
        Attack = false;
        // The fan's collider hits only during the first 0.1 s; it is turned back on before the fan
        // is hidden, so the next swing starts with it enabled.
        Uchiwa.GetComponent<Collider>().enabled = false;

        if (HoldCounter > HoldCountMax)
        {
            WindGenerator();
        }

        if (HoldCounter > HoldCountMax)
        {
            particleOrange.GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(1f);
            particleOrange.SetActive(false);
            particle.SetActive(false);
        }
        else
        {
            particle.SetActive(false);
        }
        // Reset only after WindGenerator has copied the charge value into the wind.
        HoldCounter = 0;
        yield return new WaitForSeconds(0.5f);
        Uchiwa.GetComponent<Collider>().enabled = true;
        Uchiwa.SetActive(false);


    }
}
