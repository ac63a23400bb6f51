/*
 * Moves the object each frame along one of its own axes, checked in the order z, y, x. When its
 * world coordinate on the matching axis reaches maxDist, Looper puts it back at startPos, pauses
 * delay seconds and replays its sound. A "Bullet" hit sets bump, which Update hands to Bump to
 * clear.
 */
using System;
using System.Collections;

[Serializable]
public class linearMovementNPC : UnityEngine.MonoBehaviour
{
	private bool bump;
	
	public UnityEngine.GameObject exploPrefab;
	
	public UnityEngine.ParticleSystem smokePrefab;
	
	public float moveSpeed;
	
	public UnityEngine.Vector3 startPos;
	
	public float maxDist;
	
	public float delay;
	
	public bool x;
	
	public bool y;
	
	public bool z;
	
	public bool hold;
	
	public linearMovementNPC()
	{
		moveSpeed = 10f;
		maxDist = 300;
		delay = 2.4f;
		z = true;
	}
	
	public virtual void Start()
	{
		// The rigidbody's centre of mass is moved 2 units below the object's origin.
		GetComponent<UnityEngine.Rigidbody>().centerOfMass = new UnityEngine.Vector3(0f, -2f, 0f);
		this.startPos = transform.position;
		this.hold = false;
		if (GetComponent<UnityEngine.AudioSource>()) GetComponent<UnityEngine.AudioSource>().Play();
	}
	
	public virtual void Update()
	{
		if (hold)
			return;
		if (bump)
			Bump();
		if (z)
		{
			// The direction is already in world space, as is the travel limit.
			transform.Translate(transform.forward * UnityEngine.Time.deltaTime * moveSpeed, UnityEngine.Space.World);
			// At 10 units a second from z 0 with maxDist 300, the reset comes after about 30
			// seconds. The test reads world z while travel follows transform.forward, so the two
			// match only when the object faces +z.
			if (transform.position.z >= maxDist)
				StartCoroutine(Looper());
		}
		else if (y)
		{
			transform.Translate(transform.up * UnityEngine.Time.deltaTime * moveSpeed, UnityEngine.Space.World);
			if (transform.position.y >= maxDist)
				StartCoroutine(Looper());
		}
		else if (x)
		{
			transform.Translate(transform.right * UnityEngine.Time.deltaTime * moveSpeed, UnityEngine.Space.World);
			if (transform.position.x >= maxDist)
				StartCoroutine(Looper());
		}
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		if (collision.gameObject.layer == 8)
		{
		}
		if (collision.gameObject.tag == "Bullet")
			bump = true;
	}
	
	public virtual void Bump()
	{
		if (!bump)
			return;
		bump = false;
	}
	
	public virtual IEnumerator Looper()
	{
		// The reset happens before the wait, so the object pauses at its start point.
		transform.position = this.startPos;
		// With hold set, Update returns early, so Looper is not started again during the pause.
		this.hold = true;
		yield return new UnityEngine.WaitForSeconds(delay);
		if (GetComponent<UnityEngine.AudioSource>()) GetComponent<UnityEngine.AudioSource>().Play();
		hold = false;
	}
	
	public virtual void Main()
	{
	}
}
