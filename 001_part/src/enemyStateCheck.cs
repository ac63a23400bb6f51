/*
 * Every 0.02 s, checks whether the object moved less than 0.1 units since the last check. Once it
 * is that still and afterlifeTime has passed since Start, the rigidbody is made kinematic until
 * Bump gives physics back.
 */
using System;
using UnityEngine;


[Serializable]
public class enemyStateCheck : MonoBehaviour {
	private Vector3 prevPosition;
	private float enemyDeathTime;
	private float afterlifeTime = 1.6f;
	public bool saaLiikkua = true;
	
	private Rigidbody rb;
	
	void Start () {
		rb = gameObject.GetComponent<Rigidbody>();
		enemyDeathTime = Time.time;
		prevPosition = gameObject.transform.position;
		// Without a Rigidbody the check never starts, so saaLiikkua stays true.
		if (rb) InvokeRepeating ("EnemyStateCheck",0.02f,0.02f);
	}
	
	public void EnemyStateCheck () {
			if (saaLiikkua) {
					if (Vector3.SqrMagnitude(gameObject.transform.position-prevPosition) < 0.01f) {
						if (Time.time > enemyDeathTime + afterlifeTime) {
							rb.isKinematic = true;
							saaLiikkua = false;
						}
					}
			}
			// The previous position updates on every tick, even while frozen, so movement is
			// always measured over one 0.02 s step.
			prevPosition = gameObject.transform.position;
	}
	
	public void Bump () {
		if (!saaLiikkua) {
			rb.isKinematic = false;
			saaLiikkua = true;
		}
	}
}
