/*
 * Each frame for duration seconds, sends Bump to every Enemy-tagged collider within 2 units and
 * plays the sound for each hit. The component then removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class godmodeForce : MonoBehaviour {
		
	private float distance=2f;
	public float duration = 2.5f;
	
	void Start () {
		Destroy(this,duration);
	}

	void Update () {
		KillEnemiesNearby(transform.position,distance);
	}

	public void KillEnemiesNearby (Vector3 location, float radius) {
    	Collider[] colliders = Physics.OverlapSphere (location, radius);
    		foreach (Collider hit in colliders) {
    			if (hit.gameObject.tag == "Enemy") { 
					if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
    				// SendMessage with no options logs an error when no component on the enemy has
    				// Bump.
    				hit.gameObject.SendMessage("Bump");
    			}
        	}
	}
	
}
