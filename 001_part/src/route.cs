using UnityEngine;

/// <summary>
/// Route gives looper and carAI the same start and end transforms, turns this object to face the
/// end, and sends the NavMeshAgent to the end position.
/// </summary>
public class route : MonoBehaviour {
	
	public looper looper;
	public civilianAInavmesh carAI;
	public UnityEngine.AI.NavMeshAgent navMeshComponent;
	
	public void Route(Transform alku, Transform loppu) {
		
		looper.startTarget = alku;
		looper.endTarget = loppu;
		
		// NavMesh stuff
		carAI.startpoint = alku;
		carAI.endpoint = loppu;
		
		transform.LookAt(loppu);
		navMeshComponent.destination = loppu.position;
		
	}
		
	
}
