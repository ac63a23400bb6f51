/*
 * When hit by a Player- or Enemy-tagged object at a relative speed above 0.05, adds value to
 * Score, spawns exploPrefab with the same pose and destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class explodeBuilding : MonoBehaviour {
	public GameObject exploPrefab;
	public int value=1;
	
	public void Explode () {
		Score.Add(value);
		if (exploPrefab) Instantiate (exploPrefab, transform.position, transform.rotation);
		Destroy (gameObject);
	}
	
	void OnCollisionEnter(Collision collision) 
	{
    	// Any other tag returns here.
    	if (collision.gameObject.tag != "Player") { 
    		if (collision.gameObject.tag != "Enemy") { 
    			return;
    		}
    		   
    	} 
    	if (collision.relativeVelocity.magnitude <= 0.05f) return; 
    	Explode ();
    }  
    
}
