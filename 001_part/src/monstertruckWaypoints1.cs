/*
 * Moves a body with a NavMeshAgent and a forward force while steering toward a target. Start
 * copies moveSpeed into the agent. Every 0.2 seconds Tracekohde advances along the waypoint loop
 * when useWaypoints is set, then turns toward kohde. After Score.gameOver, Update slows the agent
 * down.
 */
using System;
using UnityEngine;
[System.Serializable]
public class monstertruckWaypoints1 : MonoBehaviour {
	public UnityEngine.AI.NavMeshAgent navMeshComponent;
	public Transform kohde;
	private bool bump;
	private float tracingFrequency = 0.2f;
	public int moveSpeed = 16;
	public bool useWaypoints;
	public Transform[] waypoints;
	private int currentWaypoint;
	public float closeDist = 2;
	private Rigidbody rb;
	public virtual void Start(){
		rb = GetComponent<Rigidbody>();
		if(!navMeshComponent) navMeshComponent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
		navMeshComponent.speed = moveSpeed;
		InvokeRepeating("Tracekohde",tracingFrequency,tracingFrequency);
	}
	public virtual void Tracekohde(){
		if(useWaypoints){
			Way();
		}
		var rotation = Quaternion.LookRotation(kohde.position - transform.position);
		// Runs only every 0.2 seconds, so each call turns just deltaTime × 6 of the way toward the
		// target.
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime  * 6);
	}
	public virtual void Way(){
		var dist = (waypoints[currentWaypoint].position - transform.position).sqrMagnitude;
		// A waypoint counts as reached within closeDist; the index then wraps to 0 after the last
		// one.
		if(dist < (closeDist * closeDist)){
			if(currentWaypoint < waypoints.Length - 1){
				currentWaypoint++;
			}
			else{
				currentWaypoint = 0;
			}
		}
		kohde = waypoints[currentWaypoint];
	}
	public virtual void Update(){
		// The force is applied every frame, on top of the agent's own movement.
		rb.AddForce(transform.forward * moveSpeed);
		if(Score.gameOver && navMeshComponent){
			if(navMeshComponent.speed > 0){
				// Lowers the agent's speed by 10 per second, so a speed of 16 stops in about 1.6
				// seconds.
				navMeshComponent.speed -= Time.deltaTime * 10;
			}
		}
	}
}
