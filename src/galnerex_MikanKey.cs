using UnityEngine;

public class galnerex_MikanKey : MonoBehaviour
{
    [SerializeField] GameObject mikanParticle;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This spins at 300 degrees per second around Y, at any frame rate.
        transform.Rotate(0,Time.deltaTime*300,0);
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player")
        {
            GameObject.Find("StageManager").GetComponent<Solvavan_StageManager>().Mikan++;
            var particle=Instantiate(mikanParticle, transform.position, Quaternion.identity);
          // The particle is given its own 2-second lifetime because the key is destroyed right
          // after.
          Destroy(particle,2);
            Destroy(gameObject);
        }      
    }
}
