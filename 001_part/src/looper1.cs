/*
 * Sends a NavMeshAgent back and forth between startTarget and endTarget.
 */
using System;
using UnityEngine;
[System.Serializable]
public class looper1 : MonoBehaviour {
	public UnityEngine.AI.NavMeshAgent navMeshComponent;
	public Transform startTarget;
	public Transform endTarget;
	public bool change;
	private float dist;
	public virtual void Update(){
		if(!change){
			// Squared distance is compared with 5 * 5 = 25, which avoids a square root while still
			// meaning 5 units.
			dist = (navMeshComponent.destination - transform.position).sqrMagnitude;
			// Coming within 5 units of the current destination flips change in either branch, so
			// the agent turns around: false heads for endTarget, true for startTarget.
			if(dist < (5 * 5)){
				change = true;
			}
		}
		else{
			dist = (navMeshComponent.destination - transform.position).sqrMagnitude;
			if(dist < (5 * 5)){
				change = false;
			}
		}
		// The destination is set again every frame from the flag, so moving either target in the
		// scene changes the route at once.
		if(change){
			navMeshComponent.destination = startTarget.position;
		}
		else{
			navMeshComponent.destination = endTarget.position;
		}
	}
}
