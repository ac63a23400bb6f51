/*
 * Keeps a NavMeshAgent on a fixed route. SetRoute gives the route to the agent and to the attached
 * civilianAInavmesh. Whenever the agent comes within 1 unit of its destination, Update teleports
 * the object back to startTarget.
 */
using System;
using UnityEngine;
[System.Serializable]
public class looper : MonoBehaviour {
	public UnityEngine.AI.NavMeshAgent navMeshComponent;
	public Transform startTarget;
	public Transform endTarget;
	public civilianAInavmesh carAI;
	public virtual void Update(){
		if(navMeshComponent.remainingDistance < 1){
			TakaisinAlkuun();
		}
	}
	public virtual void SetRoute(Transform alku, Transform loppu){
		startTarget = alku;
		endTarget = alku;
		carAI.startpoint = alku;
		carAI.endpoint = loppu;
		navMeshComponent.destination = loppu.position;
		// Turns the object to face the route's end.
		transform.LookAt(loppu);
	}
	public virtual void TakaisinAlkuun(){
		transform.position = startTarget.position;
	}
}
