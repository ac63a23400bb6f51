/*
 * Moves a projectile and detonates it on contact or when its timer runs out. With usePhysics,
 * Start gives the Rigidbody one forward force and contacts arrive through OnCollisionEnter.
 * Without it, Update moves the bullet forward each frame and KillNearby searches a sphere of
 * radius bulletSize for targets. Each of these paths ends in Splode, which sets detonated so the
 * others stop, hides the renderer, spawns the explosion prefab and destroys the object after one
 * second. Most hits also send the target a Bump message, or a Splode message when it is tagged
 * Explodable.
 */
using System;

public class bulletPhysics : UnityEngine.MonoBehaviour
{
	public bool usePhysics;

	/// <summary>
	/// Seconds left before the bullet detonates by itself; Update counts it down.
	/// </summary>
	public float timer = 2.8f;

	public bool detonated;

	public float speed = 5f;

	public float power = 500f;

	public UnityEngine.GameObject explosionPrefab;

	/// <summary>
	/// Radius of the overlap sphere that KillNearby searches.
	/// </summary>
	public float bulletSize = 1.1f;

	private UnityEngine.Vector3 relativeDir;

	private UnityEngine.GameObject explosion;

	public UnityEngine.ParticleSystem omaPartikkeli;

	public UnityEngine.GameObject firePrefab;

	private UnityEngine.Rigidbody rb;

	public bulletPhysics()
	{
		this.timer = 2.8f;
		speed = 5f;
		power = 500f;
		bulletSize = 1.1f;
	}

	public virtual void Start()
	{
		rb = this.GetComponent<UnityEngine.Rigidbody>();
		if (usePhysics)
		{
			// AddForce in the default force mode acts for a single physics step; the body moves
			// freely after that.
			rb.AddForce(transform.forward * power);
		}
	}

	public virtual void Update()
	{
		// Once the timer reaches zero, Splode runs a single time, because detonated blocks any
		// repeat.
		if (this.timer > 0)
		{
			this.timer -= UnityEngine.Time.deltaTime;
		}
		else if (!detonated)
		{
			Splode(transform.position);
		}
		// Non-physics bullets move along local forward at speed units per second and check for
		// targets after each move.
		if (!usePhysics && !detonated)
		{
			transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
			KillNearby(transform.position, bulletSize);
		}
	}

	public virtual void KillNearby(UnityEngine.Vector3 location, float radius)
	{
		UnityEngine.Collider[] hits;
		hits = UnityEngine.Physics.OverlapSphere(location, radius);
		// The first matching collider in the sphere triggers Splode; the bullet is then spent.
		for (int i = 0; i < hits.Length && !detonated; i++)
		{
			UnityEngine.Collider hit = hits[i];
			// Player, Enemy, Tank and Breakable targets get a Bump message after the explosion
			// starts.
			if (hit.gameObject.tag == "Player" || hit.gameObject.tag == "Enemy" || hit.gameObject.tag == "Tank" || hit.gameObject.tag == "Breakable")
			{
				Splode(hit.transform.position);
				hit.gameObject.SendMessage("Bump", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.gameObject.tag == "Explodable")
			{
				Splode(hit.transform.position);
				hit.gameObject.SendMessage("Splode", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else if (hit.gameObject.tag == "Untagged")
			{
				// Untagged colliders detonate the bullet but get no message.
				Splode(hit.transform.position);
			}
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// Ground contacts, the bullet's own transform and an already detonated bullet are ignored.
		if (collision.gameObject.tag != "Ground" && !ReferenceEquals(collision.gameObject.transform, transform) && !detonated)
		{
			UnityEngine.Debug.Log("BULLET hits: " + collision.gameObject.name);
			if (collision.gameObject.tag != "Explodable")
			{
				collision.gameObject.SendMessage("Bump", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				collision.gameObject.SendMessage("Splode", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			if (firePrefab)
			{
				UnityEngine.GameObject fire;
				fire = UnityEngine.Object.Instantiate(firePrefab, collision.contacts[0].point, UnityEngine.Quaternion.identity);
				// Parenting the fire to the struck object makes it move with that object.
				fire.transform.parent = collision.transform;
			}
			// The explosion goes at the first contact point, not at the bullet's own position.
			Splode(collision.contacts[0].point);
		}
	}

	public virtual void Splode(UnityEngine.Vector3 where)
	{
		detonated = true;
		gameObject.GetComponent<UnityEngine.Renderer>().enabled = false;
		// A bullet without a Rigidbody gets one here, so the force below can be applied.
		if (rb == null)
		{
			gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
			rb = this.GetComponent<UnityEngine.Rigidbody>();
		}
		rb.mass = 90f;
		// The force equals 0.5 times mass times speed squared: at mass 90 and speed 2 this is 0.5
		// * 90 * 4 = 180 along forward.
		rb.AddForce(transform.forward * KineticEnergy(rb));
		if (explosionPrefab)
		{
			this.explosion = UnityEngine.Object.Instantiate(explosionPrefab, where, UnityEngine.Quaternion.identity);
		}
		// The one-second delay leaves time for the force and the explosion before the object is
		// removed.
		UnityEngine.Object.Destroy(gameObject, 1f);
	}

	public virtual float KineticEnergy(UnityEngine.Rigidbody rb)
	{
		// Uses the Rigidbody's current velocity, so a bullet at rest returns zero.
		return 0.5f * rb.mass * UnityEngine.Mathf.Pow(rb.velocity.magnitude, 2f);
	}

	public virtual void Main()
	{
	}
}
