/*
 * Makes an object blow away when struck. Each collision stores the other object's forward
 * direction and the impact speed. The first hit by anything not tagged Ground or Score adds a
 * 500-mass Rigidbody if one is missing, then applies an explosion force from the striker's
 * position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class carExploder : MonoBehaviour
{
	private bool bump;
	private Transform bumper;
	public float impakti;
	public Vector3 suunta;
	
	public virtual
	void OnCollisionEnter (Collision collision)
	{
			suunta=collision.gameObject.transform.forward;
			impakti=collision.relativeVelocity.magnitude;
			if (!bump && collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score") {
					bumper = collision.gameObject.transform;
					Bump ();
			}
	}

	public virtual
	void Bump ()
	{
			bump = true;

			if (!gameObject.GetComponent (typeof(Rigidbody))) {
					gameObject.AddComponent (typeof(Rigidbody));
					gameObject.GetComponent<Rigidbody> ().mass = 500;
			}

			gameObject.GetComponent<Rigidbody> ().AddExplosionForce (65000, bumper.position, 5F, 3);
	}

	public virtual
	void Main ()
	{
	}
}
