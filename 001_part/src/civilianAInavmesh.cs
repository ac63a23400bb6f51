using System;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class civilianAInavmesh : MonoBehaviour
{
	
	public NavMeshAgent navMeshComponent;
	public Transform startpoint;
	public Transform endpoint;
	private bool bump;
	public GameObject exploPrefab;
	public ParticleSystem smokePrefab;
	public float tracingFrequency = 2f;
	private int moveSpeed=10;
	public bool goingBackToStart;

	
	// Use this for initialization
	public virtual
	void Start ()
	{
			if (!navMeshComponent)
					navMeshComponent = gameObject.GetComponent<NavMeshAgent>();
			if (!smokePrefab)
					smokePrefab = gameObject.GetComponent<ParticleSystem>();
			
			navMeshComponent.speed = moveSpeed;

			Civilian.Calculate(1);
	}
	
	// Update is called once per frame
	public virtual 
	void Update ()
	{
			if (bump)
					Bump ();

			// After game over the agent slows by 10 per second and the body goes kinematic, so
			// traffic freezes in place.
			if (Score.gameOver) { //aina se jokin iski
					//decrease speed
					if (navMeshComponent && navMeshComponent.speed>0)
						navMeshComponent.speed=navMeshComponent.speed-Time.deltaTime*10;
					//stop advancing
					if (GetComponent<Rigidbody>())
						GetComponent<Rigidbody>().isKinematic=true;
							
			} else if (navMeshComponent) {


				//move along route through NavMesh

				if (!goingBackToStart)
						navMeshComponent.destination = endpoint.position;
							else 
					navMeshComponent.destination = startpoint.position;

				//removal
				Vector3 jaljella = navMeshComponent.destination - transform.position;
				float pituus = jaljella.sqrMagnitude;
				// sqrMagnitude below 1 means within one unit of the target, where the car is
				// removed.
				if (pituus < 1)
					Remove ();
			}
	}

	public virtual
	void Reset ()
	{
			//switch routes
			goingBackToStart = !goingBackToStart;
	}

	public virtual
	void SetRoute(Transform alku, Transform loppu) //we have to know where we are going
	{
		startpoint = alku;
		endpoint = loppu;
	}

	public virtual
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11) {
			bump = true;
		}
	}

	public virtual
	void Bump ()
	{
			// A wreck (agent already gone) hit again does not crash a second time.
			if (bump && navMeshComponent) {
					bump = false;
					// The agent is destroyed first, so it no longer moves the body and the push
					// below can throw the wreck.
					Destroy (navMeshComponent);
					Score.CivilianScore (1);
					Civilian.Calculate(-1);
					Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
					smokePrefab.Play ();
					if (GetComponent<Rigidbody>())
							GetComponent<Rigidbody> ().AddForce (Vector3.forward * 9000);
					// The wreck stays for 10 seconds before being deleted.
					Destroy (gameObject, 10);
			}
	}

	public virtual
	void Remove ()
	{
		Civilian.Calculate(-1);
		Destroy (gameObject);
	}

	public virtual
	void Main ()
	{
	}
}
