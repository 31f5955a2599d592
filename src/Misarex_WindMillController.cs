using UnityEngine;
//風車のスクリプト
public class Misarex_WindMillController : MonoBehaviour {
    // Air taken from the player. Nothing lowers it.
    public float AirFlow;

	// Update is called once per frame
	void Update () {
        // Turns faster as AirFlow grows, AirFlow degrees per second.
        this.transform.Rotate(0.0f, 0.0f, AirFlow * Time.deltaTime);
	}
    private void OnTriggerEnter(Collider other)
    {
        // A swing of the fan adds a little air.
        if (other.gameObject.tag == "Uchiwa")
        {
            AirFlow += 50.0f;
        }
        // A charged wind blast adds much more, so two of them pass 600.
        if (other.gameObject.tag == "Wind")
        {
            AirFlow += 350.0f;
        }
    }
}
