/*
 * A traffic car driven by setting its Rigidbody velocity to forward times moveSpeed every frame.
 * It stops being driven when it crashes or is paused, and it is removed if it leaves the Score
 * bounds. Start counts it in with Civilian.Calculate(1), and Remove or a crash counts it out with
 * -1. A hit outside layers 8 and 11 sets bump, and the next Update scores the crash. Romutus then
 * spawns the explosion, frees the Rigidbody, adds destroy10 and destroys only this component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class civilianAI : MonoBehaviour
{
	private bool bump;
	public GameObject exploPrefab;
	public ParticleSystem smokePrefab;

	private float moveSpeed=12f;
	private bool hold;
	private float damping=0.4f;
	private Vector3 lookPos;
	private Quaternion rotation;
	public Transform endPoint;

	Vector3 dest;
	Rigidbody rb;
	int collisionTimer=0;
	
	// Use this for initialization
	public virtual
	void Start ()
	{
		if (rb == null)
			rb = GetComponent<Rigidbody>();

		rb.useGravity = true;
				Civilian.Calculate(1);
	}

	public virtual 
		void Update ()
	{
			if (bump)
					Bump ();

			if (bump || hold)
				return;

			//freeflow fix

			if (Score.gameOver) { //aina se jokin iski
					// Eases toward 0.01 with t equal to deltaTime times 0.7. At 60 fps, 12 drops
					// to about 11.86 in one frame.
					moveSpeed=Mathf.Lerp(moveSpeed,0.01f,Time.deltaTime*0.7f);
			}


			//move along route

			//freelfow test
			rb.velocity=transform.forward*moveSpeed;

			//removal

			if (transform.position.z <= Score.top && transform.position.z >= Score.bottom && transform.position.x >= Score.left && transform.position.x <= Score.right) {
			} else {
					Debug.Log("removing.."+transform.position);
					Remove ();
	}
	}

	/// <summary>
	/// Toggles, so a second call resumes driving.
	/// </summary>
	public virtual
	void Hold ()
	{
			//pause cars movement
			hold = !hold;
	}


	public virtual
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11) {
				Debug.Log(gameObject.name+" crashed to: "+collision.gameObject.name);
			if (collision.gameObject.tag == "Explodable")
					collision.gameObject.SendMessage ("Splode", SendMessageOptions.DontRequireReceiver);
					// Set for any contact that passes the layer check, not only Explodable ones.
					bump = true;
			}
	}

	public virtual
	void Bump ()
	{
			if (bump) {
				// Cleared first, so the score and count change happen once for each time the flag
				// is set.
				bump = false;
				Score.CivilianScore (1);
				Civilian.Calculate(-1);
				Romutus();
			}
	}

	public virtual
	void Romutus ()
	{
			Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
			rb.useGravity=true;
			rb.constraints = RigidbodyConstraints.None;
			rb.mass = 50;
			gameObject.AddComponent(typeof(destroy10));
			Destroy(this);
	}

	public virtual
	void Remove ()
	{
			Civilian.Calculate(-1);
		Destroy (gameObject);
	}

	public virtual
	void SetTarget(Transform minne) //we have to know where we are going
	{
		endPoint = minne;
	}
	
	public virtual
	void OnCollisionStay(Collision collisionInfo) {
		if (collisionInfo.gameObject.layer != 8) {
			// Counts contact callbacks with objects not on layer 8; more than 50 before
			// OnCollisionExit resets the count wrecks the car.
			collisionTimer++;
			if (collisionTimer>50) {
				Civilian.Calculate(-1);
				Romutus ();
			}
			print (name + " stays in collision with " + collisionInfo.gameObject.name + " " + collisionTimer);
		}
	}

	public virtual
	void OnCollisionExit(Collision collisionInfo) {
		if(collisionInfo.gameObject.layer != 8)
			collisionTimer=0;
	}

	public virtual
	void Main ()
	{
	}
}
