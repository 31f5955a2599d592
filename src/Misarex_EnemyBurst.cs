/*
 * Flashes enemies red when they enter this trigger. An Enemy-tagged collider's own renderer is
 * used, or the first renderer among its children if it has none; its emission turns red for half a
 * second, then black.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//敵演出のスクリプト
public class Misarex_EnemyBurst : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
    private void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Enemy":
                if(other.GetComponent<Renderer>() != null)
                {
                    StartCoroutine(EnemyEffect(other.gameObject.GetComponent<Renderer>()));
                }
                else
                {
                    StartCoroutine(EnemyEffect(other.gameObject.GetComponentInChildren<Renderer>()));
                }
                break;
            default:
                break;
        }
    }
    IEnumerator EnemyEffect(Renderer r)
    {
        r.material.SetColor("_EmissionColor", Color.red);
        yield return new WaitForSeconds(0.5f);
        // The enemy may be destroyed during the wait, so the renderer is checked again before
        // resetting.
        if (r != null)
        {
            r.material.SetColor("_EmissionColor", Color.black);
        }
    }
}
