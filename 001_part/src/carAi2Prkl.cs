/*
 * Drives a NavMesh car around a looping list of waypoints and handles its crashes. Start records
 * the spawn pose and holds Update off for 0.4 s. After that, Way runs every frame: it advances the
 * waypoint index and sets the agent's destination. A collision with anything outside layers 8 and
 * 11 runs either the Respawn coroutine or Bump. The shared bump flag pauses steering and crash
 * handling until Respawn clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.AI;

[System.Serializable]
public class carAi2Prkl : MonoBehaviour
{
	public bool respawn = true;

	private Vector3 crashSpot;
	private Quaternion crashRotation;
	public GameObject crashedCar;
	public Vector3 startpoint;
	private Quaternion startrot;
	public float collisionRadius = 1.1f;
	public NavMeshAgent navMeshComponent;
	/// <summary>
	/// Set by Bump and Respawn and cleared only by Respawn. While it is true, Way returns early and
	/// collisions are not handled again.
	/// </summary>
	private bool bump = false;
	public GameObject exploPrefab;

	public Transform[] waypoints;
	private int currentWaypoint = 0;
	public float closeDist = 2.0f;
	public float top = 7;
	public float right = 12;
	public float bottom = -7;
	public float left = -12;
	public Transform target;

    private Component[] children;
	private Rigidbody rb;
	public bool wait;
	
	public IEnumerator Start () {
		wait = true;
		// Renderers are cached once here for Visibility, so renderers added later are never
		// toggled.
		children = GetComponentsInChildren(typeof(Renderer));
		rb = GetComponent<Rigidbody>();
		startpoint = transform.position;
		startrot = transform.rotation;
		Enemy.Calculate(1);
		navMeshComponent.avoidancePriority = Random.Range(60,95);
		if (!target) target = GameObject.FindWithTag("Player").transform;
		yield return new WaitForSeconds (0.4f);
		wait = false;
	}
	
	public void Update () {
		if (wait) return;
		
		Way();
	}
	
	public virtual void Way () {
		if(bump) return;
		

		// Comparing squared distances avoids a square root. With closeDist 2, a waypoint counts as
		// reached once it is within 2 units (4 squared).
		var diff = waypoints[currentWaypoint].position - transform.position;
		var curdist = diff.sqrMagnitude;

		if (curdist < closeDist * closeDist) {
			if (currentWaypoint < waypoints.Length - 1)
				currentWaypoint += 1;
			else
				currentWaypoint = 0;
		}

		target = waypoints[currentWaypoint];
		// After game over, the car drives back to its start point instead of following waypoints.
		if (Score.gameOver) {
			if (navMeshComponent) navMeshComponent.destination = startpoint;
			}
		else if (navMeshComponent) navMeshComponent.SetDestination(target.position);
	}

	public  void OnCollisionEnter (Collision collision) {

		// Bump moves the car's children to layer 11, so this test also keeps their pieces from
		// counting as crashes.
		if(collision.gameObject.layer != 8 && collision.gameObject.layer != 11){

			if (collision.gameObject.tag == "Explodable") collision.gameObject.SendMessage("Splode", 0, SendMessageOptions.DontRequireReceiver);
			
			if (!bump) {
				if (respawn) StartCoroutine(Respawn());
				else Bump();
				}
		}

    }
	
	   
	public virtual void Bump () {
		bump = true;
		rb.AddForce(Vector3.up*800);
		// Freeing all constraints lets the 800-unit upward force tumble the car.
		rb.constraints = RigidbodyConstraints.None;
		if (!respawn) 
			{
			gameObject.AddComponent(typeof(explode));
			gameObject.tag = "Explodable";
			}
			
		if(exploPrefab) Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
		
		if(crashedCar){
			Instantiate(crashedCar, transform.position, transform.rotation);
		}else{
			foreach (Transform child in transform){
				child.gameObject.tag = "Score";
				child.gameObject.layer = 11;
				}
				
			gameObject.AddComponent(typeof(destroySoon));
			// Only this component is removed; the body remains until destroySoon acts.
			Destroy(this);
			}
		}
	
	


	public virtual void Visibility (bool show) {
		
		foreach (Component child in children)
		child.GetComponent<Renderer>().enabled = show;
		}


	public virtual IEnumerator Respawn () {
		

		bump = true;
		Visibility(false);
		// Turning off the collider and physics lets the car be teleported without setting off new
		// collisions.
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled = false;
		rb.isKinematic = true;
		if (navMeshComponent != null) navMeshComponent.enabled = false;
		
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		
		
		if(exploPrefab) Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
		
		if(crashedCar){
			GameObject kolariauto = null;
			kolariauto = Instantiate(crashedCar, transform.position + Vector3.up*0.5f, transform.rotation);
			}
		
	
		transform.position = startpoint;
		transform.rotation = startrot;
		currentWaypoint = 0;
		// The random 0.6–2.2 s delay staggers cars that crash together, and the car stays hidden
		// at its start point meanwhile.
		var odotus = Random.Range(0.6f, 2.2f);
		yield return new WaitForSeconds (odotus);
		navMeshComponent.enabled = true;
		// This clears the stale path, and Way sets a fresh destination on the next frame once bump
		// is false.
		navMeshComponent.ResetPath();
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled = true;
		rb.isKinematic = false;
		bump = false;
		Visibility(true);
	    }

	public virtual void Main() {}
	}
