/*
 * A physics-driven chaser car that, every fixed step, checks for ground, turns its transform
 * toward the player and, while grounded, pushes its Rigidbody forward with a speed cap. The
 * NavMeshAgent only plans: its position and rotation updates are off, and its desiredVelocity
 * decides the goLeft and goRight flags in AimPlayer. The bump flag is the gate shared by
 * FixedUpdate, the collision handlers and Respawn. Once bump is set, steering and driving stop
 * until Respawn, run as a coroutine, teleports the car to startpoint, waits and clears the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class carCtrlAI1 : MonoBehaviour
{
	#region wheels
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	#endregion
	public ParticleSystem smokePrefab;
	public bool grounded;
	public bool respawn = true;
	private Vector3 crashSpot;
	private Quaternion crashRotation;
	public GameObject crashedCar;
	public Vector3 startpoint;
	public float collisionRadius = 1.1f;
	public NavMeshAgent navMeshComponent;
	public float tracingFrequency = 0.1f; //already here but we are not using it
	
	public bool bump;


	public GameObject exploPrefab;
	public float closeDist = 2;
	public float sight = 6;
	public Transform player;
	private float turnAngle;
	private float steer;
	public bool goRight;
	public bool goLeft;
	public float turnSpeed = 180;
	public float angleLimit = 81;
	public float aimLimit = 0.5f;
	public int rotationMultiplier = 30;
	public float forwardFriction = 0.03f;
	public float sidewaysFriction=0.005f;
	public int accel = 19999;
	public float maxSpeed = 30;
	public Transform carBody;
	public float tiltSmooth = 3;
	public float tiltAngle = 30;
	float tilttaus;
	Rigidbody rb;

	public virtual
	void Start ()
	{
			// Respawn teleports the car back to this spawn position.
			startpoint=transform.position;

			// With both updates off, the agent never moves the car; the Rigidbody and AimPlayer
			// do.
			navMeshComponent.updatePosition = false;
			navMeshComponent.updateRotation = false;
			// The integer Range excludes its upper bound, so the priority is 10 to 79, which makes
			// cars yield to each other unevenly.
			navMeshComponent.avoidancePriority = UnityEngine.Random.Range(10,80);

			// Needs an object tagged Player in the scene when no player is assigned.
			if (!player)
					player = GameObject.FindWithTag ("Player").transform;

			rb = GetComponent<Rigidbody> ();

			// lower the center of mass to avoid the truck from flipping over easily
			float lowering = -0.6f;
			// The center of mass is in local space; only y changes, and x and z are kept.
			Vector3 com = rb.centerOfMass;
			com.y = lowering;
			rb.centerOfMass = com;
	}

	public virtual
	void FixedUpdate ()
	{
			// Refreshes grounded before the drive step below reads it.
			GroundCheck ();

			// While bumped, no aiming, drive force or speed cap runs; only the turn flags are
			// cleared.
			if (bump) {
					goRight=false;
					goLeft=false;
			} else {
					AimPlayer ();
			if (grounded) {
				float velDiff=Vector3.Angle(GetComponent<Rigidbody>().velocity,transform.forward);

				if (goRight) {
						turnAngle=steer*turnSpeed;
				} else if (goLeft) {
						turnAngle=steer*turnSpeed;
				} else {
						turnAngle=steer*turnSpeed;
				}
				//update the physics
				Vector3 driveForce=transform.forward*accel;
				// Uses the default force mode, so the acceleration this gives depends on the
				// Rigidbody's mass.
				rb.AddForce(transform.forward*accel);
			}

				//speeed fix
			if (GetComponent<Rigidbody>().velocity.magnitude>maxSpeed)
			{
				// Keeps the direction and rescales the length. For example, 36 m/s with maxSpeed
				// 30 becomes 30 m/s. This runs even when the car is airborne.
				GetComponent<Rigidbody>().velocity=GetComponent<Rigidbody>().velocity.normalized*maxSpeed;
			}
		}
	}

	public virtual
	void TracePlayer ()
	{
			navMeshComponent.SetDestination (player.position);
	}

	public virtual
	void AimPlayer ()
	{
			navMeshComponent.SetDestination (player.position);

			float angle;

			// y is zeroed so the angle below is measured in the horizontal plane only.
			Vector3 dir = navMeshComponent.desiredVelocity;	// direction
			dir.y = 0;
			Vector3 playerVec = player.position - this.transform.position;	// vector to player
			Vector3 playerdir = player.position - this.transform.position;	// vector to player

			// calculate the turning

			float turnAmount = this.turnSpeed * Mathf.Deg2Rad * Time.deltaTime;
			// Turns at most turnSpeed degrees a second straight toward the player, not along the
			// path; at 180 and a 0.02 s step that is 3.6 degrees.
			Vector3 turnTowards = Vector3.RotateTowards (this.transform.forward, playerdir, turnAmount, 0.0f);
			Debug.DrawRay (this.transform.position, turnTowards, Color.red);
			// The rotation is written straight to the transform, bypassing the Rigidbody.
			this.transform.rotation = Quaternion.LookRotation (turnTowards);

			// furthermore, is the car to the left or right?
			angle = Vector3.Angle (dir, this.transform.forward);
			Debug.DrawRay (this.transform.position, dir * 100, Color.green);
			Debug.DrawRay (this.transform.position, playerVec * 100, Color.yellow);
			// The sign gives the side. With the path straight ahead and the car facing 10 degrees
			// to its right, the cross product's y is positive, the angle stays at +10, and goLeft
			// is set.
			if (Vector3.Cross (dir, this.transform.forward).y < 0)
					angle = -angle;

			// Inside plus or minus aimLimit (0.5 degrees by default), both flags are cleared.
			if (angle > aimLimit) {
					goLeft = true;
					goRight = false;
			} else if (angle < -aimLimit) {
					goRight = true;
					goLeft = false;
			} else {
					goRight = false;
					goLeft = false;
			}
	}

	public virtual
	void CheckObstacles ()
	{
			Debug.DrawRay (transform.position, transform.forward * sight, Color.blue);
			RaycastHit hit;

			if (Physics.Raycast (transform.position, transform.forward, out hit, sight)) {
			}
	}

	public virtual
	void OnCollisionEnter (Collision collision)
	{
		// Contacts with objects on layers 8, 11, 14 and 15 are ignored entirely.
		if(collision.gameObject.layer!=8 && 
			collision.gameObject.layer!=14 && 
			collision.gameObject.layer!=15 && 
			collision.gameObject.layer!=11) { 
					if (collision.gameObject.tag == "Explodable")
								collision.gameObject.SendMessage("Splode",SendMessageOptions.DontRequireReceiver);

					// The guard makes the crash effects run once until bump is cleared.
					if (!bump)
							Bump ();
			}
	}

	/// <summary>
	/// Lets other code trigger the same crash without a Collision.
	/// </summary>
	public virtual
	void ManualCollision ()
	{
			if (!bump)
					Bump ();
	}

	public virtual
	void Bump ()
	{
			bump = true;
			smokePrefab.Play ();
			GetComponent<Rigidbody> ().AddForce (Vector3.up * 1000);
			// Clearing all constraints lets the lifted car tumble freely.
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			if (GetComponent<AudioSource> ())
					GetComponent<AudioSource> ().Play ();

			if (exploPrefab)
					Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
					
			// Perform is sent only when there is no crashedCar prefab to spawn.
			if (crashedCar)
					Instantiate (crashedCar, transform.position, transform.rotation);
			else
					gameObject.SendMessage ("Perform", 0, SendMessageOptions.DontRequireReceiver);
	}

	public virtual
	IEnumerator Respawn ()
	{
			// Set first, so FixedUpdate stops steering during the wait.
			bump = true;

			if (GetComponent<Collider> ())
					GetComponent<Collider> ().enabled = false;
			
			// Kinematic, so physics does not act on the car while it is moved and held.
			GetComponent<Rigidbody> ().isKinematic = true;

			// Written only when absent, so the first value of 1 is kept.
			if (!PlayerPrefs.HasKey ("OfficerDown"))
					PlayerPrefs.SetInt ("OfficerDown", 1);

			// The agent stays off through the teleport and the wait, then is re-enabled with its
			// path cleared.
			navMeshComponent.enabled = false;

			if (GetComponent<AudioSource> ())
					GetComponent<AudioSource> ().Play ();

			if (exploPrefab)
					Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
					
			if (crashedCar)
					Instantiate (crashedCar, transform.position, transform.rotation);
					
			transform.position=startpoint;
					
			// odotus is a random wait of 0.6 to 2.2 seconds.
			float odotus=UnityEngine.Random.Range(0.6f,2.2f);
			yield return new WaitForSeconds (odotus);
			navMeshComponent.enabled = true;
			navMeshComponent.ResetPath ();
			
			if (GetComponent<Collider> ())
					GetComponent<Collider> ().enabled = true;
			
			GetComponent<Rigidbody> ().isKinematic = false;
			// Cleared last, so driving resumes only after the collider and physics are back.
			bump = false;
	}

	public virtual
	void Destroyed ()
	{

	}

	public virtual
	void GroundCheck ()
	{
			RaycastHit hit;
			// Casts from one unit above the pivot, 1.5 along the car's down axis, so it hits ground
			// up to 0.5 below the pivot; a tilted car casts sideways and reads as airborne.
			if (Physics.Raycast (transform.position + Vector3.up, -transform.up, out hit, 1.5f)) {
					grounded = true;
			} else
					grounded = false;
	}

	public virtual
	void Main ()
	{
	}
}
