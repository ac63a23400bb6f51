/*
 * On spawn it creates debris, pushes rigidbodies within powerRadius away, creates smoke and then
 * destroys itself after delayUntilRemove seconds. klik2 repeats the same sequence.
 */
using System;
using UnityEngine;

[Serializable]
public class explosion : MonoBehaviour {
	public GameObject smoke;
	public GameObject debris;
	public float power=10.0f;
	public float powerRadius=3.0f;
	public bool useForce=true;
	public bool destroy=true;
	public float delayUntilRemove=0.1f;
	
	void Start () {
		kill ();
	}
	
	public void klik2 () {
		kill ();
	}
	
	public void kill () {
		if (debris) Instantiate (debris, transform.position, transform.rotation);
		if (useForce) PushForce (transform.position,powerRadius);
		if (smoke) Instantiate (smoke, transform.position, transform.rotation);
		if (destroy) Destroy (gameObject,delayUntilRemove);
	}
	
	public virtual void PushForce (Vector3 location, float radius) {
		if (useForce) {
			Collider[] colliders = Physics.OverlapSphere (location, radius);
    		// A rigidbody with several colliders inside the sphere gets the force once per
    		// collider.
    		foreach (Collider hit in colliders) {
    			if (hit.GetComponent<Rigidbody>())
        	    	hit.GetComponent<Rigidbody>().AddExplosionForce(power, transform.position, radius, 3.0f);
        	}
		}
	}
	
}
