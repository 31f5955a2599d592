using UnityEngine;

public class galnerex_sphereEnemyController : MonoBehaviour
{
    [SerializeField] float speed;
    [SerializeField] float rotate;
[SerializeField] int sphereEnemyHp;
AudioSource AudioController;
Solvavan_StageManager StageManager;
 Misarex_PlayerControler player;
    // Start is called before the first frame update
    void Start()
    {
        StageManager = GameObject.Find("StageManager").GetComponent<Solvavan_StageManager>();
        player = GameObject.FindWithTag("Player").GetComponent<Misarex_PlayerControler>();
        AudioController = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The sign of speed sets the direction of travel. enemyspeed scales both travel and spin,
        // so a value of 0 halts both.
        transform.Translate(speed * Time.deltaTime*player.enemyspeed, 0, 0, Space.World);
        transform.Rotate(0,0,speed * Time.deltaTime*rotate*player.enemyspeed);
    }

    private void OnTriggerEnter(Collider col) {
        if(col.gameObject.CompareTag("Uchiwa")||col.gameObject.CompareTag("Wind"))
        {  
             Debug.Log("Damage!");
             AudioController.Play();
              sphereEnemyHp -=1;
             // Each hit reverses direction. The enemy is defeated once hp drops below 1, so an hp
             // of 1 dies on the first hit.
             turnAround();
             if(sphereEnemyHp < 1){
               StageManager.Knock +=1;
              Destroy(gameObject);
             }
        }

        // Any other collider not tagged Player, Ground or Enemy, such as a wall, sends the enemy
        // back the other way.
        else if(!col.gameObject.CompareTag("Player") && !col.gameObject.CompareTag("Ground")&& !col.gameObject.CompareTag("Enemy")){
            turnAround();
        }
    }
void turnAround(){
 speed *=-1;
}
}
