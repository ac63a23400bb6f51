/*
 * Drives a rigidbody forward at a fixed speed and turns it toward a target. InvokeRepeating calls
 * Tracekohde every 0.2 seconds to move along the waypoint loop when useWaypoints is set. Once
 * Score.gameOver is set, each call slows the body. LateUpdate turns it toward kohde about the
 * vertical axis, so kohde must be assigned when waypoints are off.
 */
using System;
using UnityEngine;
[System.Serializable]
public class monstertruckWaypoints : MonoBehaviour {
	public Transform kohde;
	private bool bump;
	private float tracingFrequency = 0.2f;
	public int moveSpeed = 16;
	public bool useWaypoints;
	public Transform[] waypoints;
	private int currentWaypoint;
	public float closeDist = 2;
	private Rigidbody rb;
	public float turnSpeed = 3;
	public virtual void Start(){
		rb = GetComponent<Rigidbody>();
		InvokeRepeating("Tracekohde",tracingFrequency,tracingFrequency);
	}
	public virtual void Tracekohde(){
		if(Score.gameOver){
			if(moveSpeed > 0){
				// Truncating to int makes each call drop the speed by exactly 1 while deltaTime is
				// below 1, so 16 reaches 0 after 16 calls, about 3.2 seconds.
				moveSpeed = (int)(moveSpeed - Time.deltaTime);
			}
		}
		if(useWaypoints){
		Way();
		}
	}
	public virtual void LateUpdate(){
		var rotation = Quaternion.LookRotation(kohde.position - transform.position,Vector3.up);
		// Keeping only the y and w parts leaves a turn about the vertical axis.
		rotation.x = 0;
		rotation.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * turnSpeed);
	}
	public virtual void Way(){
		var dist = (waypoints[currentWaypoint].position - transform.position).sqrMagnitude;
		// Comparing squared distances avoids a square root: with closeDist 2, a waypoint within 2
		// units counts as reached.
		if(dist < (closeDist * closeDist)){
			if(currentWaypoint < waypoints.Length - 1){
				currentWaypoint++;
			}
			else{
				// After the last waypoint the route loops back to the first.
				currentWaypoint = 0;
			}
		}
		kohde = waypoints[currentWaypoint];
	}
	public virtual void Update(){
		// The velocity is set directly each frame, not built up by forces.
		rb.velocity = transform.forward * (float)moveSpeed;
	}
}
