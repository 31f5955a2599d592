/*
 * Pushes a raft when the player makes a charged swing on it. While the player's Attack flag is set
 * and the player is touching the raft, the raft's velocity is set to Force along the player's
 * Direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//筏移動script
public class Misarex_RaftController : MonoBehaviour {

    public bool RaftSwitch;
    public Vector3 Force = new Vector3(15.0f, 0.0f, 0.0f);
    private Rigidbody RaftRigid;
    [SerializeField]
    private Misarex_PlayerControler misarex;

	// Use this for initialization
	void Start () {
        RaftRigid = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
        if(misarex.Attack)
        {
            StartCoroutine(IRaftMove(misarex.Direction));
        }
	}
    private void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            RaftSwitch = true;
        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            RaftSwitch = false;
        }
    }

    IEnumerator IRaftMove(bool direction)
    {
        if (RaftSwitch)
        {
            // A left-facing player (true) gives +Force, i.e. +15 on X by default; facing right
            // gives -Force.
            if (direction)
            {
                RaftRigid.velocity = Force;
            }
            else
            {
                RaftRigid.velocity = -Force;
            }

            yield return null;
        }
    }
}
