/*
 * When a Player-tagged object hits it, rb stops being kinematic. kiekko loses its rotateConstantly
 * motion, gets physics and is unparented so it moves on its own.
 */
using System;
using UnityEngine;

[Serializable]
public class funnyCarCenterKaato : MonoBehaviour {

    public Rigidbody rb;
	public GameObject kiekko;
	
	
	void OnCollisionEnter(Collision collision) 
	{
		if (!rb) return;
		
    	if (collision.gameObject.tag == "Player") { 
    		rb.isKinematic = false;
    		kiekko.GetComponent<rotateConstantly>().enabled = false;
    		kiekko.GetComponent<Rigidbody>().isKinematic = false;
    		kiekko.transform.parent = null;
    	} 
    }       	
}
