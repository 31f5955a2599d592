using UnityEngine;

public class galnerex_doorGimmickController : MonoBehaviour
{
    Animator anim;
    Solvavan_StageManager StageManager;
    // Start is called before the first frame update
    void Start()
    {
        StageManager = GameObject.Find("StageManager").GetComponent<Solvavan_StageManager>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (StageManager.openDoor)
        {
            // The animator stays disabled until the stage signals the door to open. Nothing here
            // disables it again.
            anim.enabled = true;
        }
    }

    private void OnTriggerEnter(Collider col) {
    // Touching the door only leads to the next scene once it has started opening.
    if(anim.enabled == true && col.gameObject.CompareTag("Player")) {
    StageManager.BeforeSceneChange ();
    }
    }
}
