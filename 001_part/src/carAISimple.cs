/*
 * Drives a car that chases the assigned player transform and explodes on contact. Start loads
 * speed, turn sensitivity and friction from PlayerPrefs, keeps the loaded speed in initSpeed and
 * starts the car at speed 0. Each Update, unless the car is bumped or the game is paused,
 * GroundCheck picks the surface friction, and the signed angle to the player eases steer toward
 * -1, 0 or 1, which spins ratti. While grounded the car turns toward the suuntima transform,
 * smooths curVel toward it and restores full speed; while airborne it slows down. Most collisions
 * with anything other than ground or score objects call Bump, which removes the physics
 * components, destroys the children and spawns an explosion.
 */
using System;

public class carAISimple : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform player;

	public UnityEngine.GameObject crashedCar;

	public bool noSkidmarks;

	public UnityEngine.ParticleSystem skidRight;

	public UnityEngine.ParticleSystem skidLeft;

	public float speed = 5;

	/// <summary>
	/// Full speed, which every grounded frame restores; set in Start and in Speed.
	/// </summary>
	private float initSpeed;

	public float acceleration = 2.5f;

	public float turnSpeed = 180;

	public bool bump = false;

	public UnityEngine.GameObject exploPrefab;

	public float rayLength = 1.5f;

	public string hitName;

	public bool grounded;

	/// <summary>
	/// Equals steer times turnSpeed and only drives how fast ratti rotates.
	/// </summary>
	private float turnAngle;

	private UnityEngine.Vector3 curVel = UnityEngine.Vector3.zero;

	public UnityEngine.GameObject ratti;

	public UnityEngine.Transform suuntima;

	public float steer;

	/// <summary>
	/// The friction that concreteFriction drifts back to when the player is nearly straight ahead;
	/// set from concreteFriction in Start.
	/// </summary>
	private float initFriction = 1f;

	private float sideFriction = 0.99f;

	public float concreteFriction = 0.75f;

	public float iceFriction = 0.4f;

	public float friction = 1f;

	public carAISimple()
	{
		speed = 5;
		acceleration = 2.5f;
		turnSpeed = 180;
		rayLength = 1.5f;
		curVel = UnityEngine.Vector3.zero;
		initFriction = 1f;
		sideFriction = 0.99f;
		concreteFriction = 0.75f;
		iceFriction = 0.4f;
		friction = 1f;
	}

	public virtual void Start()
	{
		GetComponent<UnityEngine.Rigidbody>().centerOfMass = new UnityEngine.Vector3(0, -1.5f, 0.2f);
		if (UnityEngine.PlayerPrefs.HasKey("PSpeed"))
		{
			speed = UnityEngine.PlayerPrefs.GetFloat("PSpeed");
		}
		initSpeed = speed;
		// The car starts at rest and gets initSpeed on its first grounded frame.
		speed = 0;
		// Missing keys keep the inspector values.
		turnSpeed = UnityEngine.PlayerPrefs.GetFloat("Sensitivity", turnSpeed);
		concreteFriction = UnityEngine.PlayerPrefs.GetFloat("Friction", concreteFriction);
		initFriction = concreteFriction;
	}

	public virtual void Update()
	{
		// Nothing moves after Bump or while core.isPaused is set.
		if (bump || core.isPaused)
		{
			return;
		}
		GroundCheck();
		UnityEngine.Vector3 toPlayer;
		toPlayer = player.position - transform.position;
		UnityEngine.Vector3 targetDir;
		targetDir = transform.forward;
		float angle;
		// Signed by the side the player is on: positive to the right, negative to the left.
		angle = UnityEngine.Vector3.Angle(toPlayer, targetDir);
		if (UnityEngine.Vector3.Cross(targetDir, toPlayer).y < 0)
		{
			angle = -angle;
		}
		UnityEngine.MonoBehaviour.print(angle);
		// Within 8 degrees on either side, steer eases back to 0.
		if (angle > 8.0f)
		{
			// At turnSpeed 180 and 60 fps the factor is 3; Mathf.Lerp clamps it to 1, so steer
			// jumps straight to 1.
			steer = UnityEngine.Mathf.Lerp(steer, 1, UnityEngine.Time.deltaTime * turnSpeed);
			// The target here is negative: at steer 1 it is -0.99. This only changes the car's
			// friction when GroundCheck later copies concreteFriction for a collider named Ground.
			concreteFriction = UnityEngine.Mathf.Lerp(concreteFriction, -steer * steer * sideFriction, UnityEngine.Time.deltaTime * 0.1f);
		}
		else if (angle < -8.0f)
		{
			steer = UnityEngine.Mathf.Lerp(steer, -1, UnityEngine.Time.deltaTime * turnSpeed);
			// In this branch the target is positive: 0.99 at steer -1.
			concreteFriction = UnityEngine.Mathf.Lerp(concreteFriction, steer * steer * sideFriction, UnityEngine.Time.deltaTime * 0.1f);
		}
		else
		{
			steer = UnityEngine.Mathf.Lerp(steer, 0, UnityEngine.Time.deltaTime * turnSpeed);
			// Drifts back toward initFriction at deltaTime times 1.1 per frame.
			concreteFriction = UnityEngine.Mathf.Lerp(concreteFriction, initFriction, UnityEngine.Time.deltaTime * 1.1f);
		}
		turnAngle = steer * turnSpeed;
		// Airborne, speed drops by acceleration per second down to 0, while curVel keeps its last
		// value.
		if (!grounded)
		{
			if (speed > 0)
			{
				speed -= acceleration * UnityEngine.Time.deltaTime;
			}
			else
			{
				speed = 0;
			}
		}
		if (grounded)
		{
			// ratti turns about its local up axis by turnAngle times 30 degrees per second.
			ratti.transform.Rotate(UnityEngine.Vector3.up * turnAngle * UnityEngine.Time.deltaTime * 30);
			UnityEngine.Vector3 aimPosition;
			aimPosition = suuntima.position;
			// suuntima is moved to the car's height, so dir has no vertical part.
			aimPosition.y = transform.position.y;
			suuntima.position = aimPosition;
			UnityEngine.Vector3 dir;
			dir = suuntima.position - transform.position;
			// curVel is not normalized, so its length follows the distance to suuntima and scales
			// the movement.
			curVel = UnityEngine.Vector3.Lerp(curVel, dir, friction * friction * UnityEngine.Time.deltaTime);
			float singleStep;
			// turnSpeed is degrees per second; RotateTowards takes radians.
			singleStep = turnSpeed * UnityEngine.Mathf.Deg2Rad * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 newDir;
			newDir = UnityEngine.Vector3.RotateTowards(transform.forward, dir, singleStep, 0);
			transform.rotation = UnityEngine.Quaternion.LookRotation(newDir);
			// A grounded frame restores full speed at once; only airborne frames slow the car.
			speed = initSpeed;
		}
		// The move happens in world space on every unpaused frame, airborne ones included.
		transform.Translate(curVel * speed * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
	}

	/// <summary>
	/// Sensitivity, Friction and Speed reread PlayerPrefs with no default, so a missing key gives
	/// 0.
	/// </summary>
	public virtual void Sensitivity()
	{
		turnSpeed = UnityEngine.PlayerPrefs.GetFloat("Sensitivity");
	}

	public virtual void Friction()
	{
		// initFriction keeps its Start value, so the easing with no steering still returns to that
		// value.
		concreteFriction = UnityEngine.PlayerPrefs.GetFloat("Friction");
	}

	public virtual void Speed()
	{
		speed = UnityEngine.PlayerPrefs.GetFloat("PSpeed");
		// Setting initSpeed as well keeps the new speed after the next grounded frame resets
		// speed.
		initSpeed = speed;
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		if (bump)
		{
			return;
		}
		// In godmode, collisions with Enemy-tagged objects do not destroy the car.
		if (collision.gameObject.tag == "Enemy" && Score.godmode)
		{
			return;
		}
		if (collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score")
		{
			Bump();
		}
	}

	public virtual void Bump()
	{
		bump = true;
		// With the Rigidbody and Collider gone no more contacts arrive, and bump makes Update and
		// OnCollisionEnter return early.
		UnityEngine.Object.Destroy(GetComponent<UnityEngine.Rigidbody>());
		UnityEngine.Object.Destroy(GetComponent<UnityEngine.Collider>());
		// Destroy takes effect at the end of the frame, so the child list does not change during
		// this loop.
		foreach (UnityEngine.Transform child in transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		UnityEngine.Object.Instantiate(exploPrefab, transform.position, UnityEngine.Quaternion.Euler(-90, 0, 0));
	}

	public virtual void GroundCheck()
	{
		UnityEngine.RaycastHit hit;
		hit = default(UnityEngine.RaycastHit);
		// The ray starts 0.1 above and one unit behind the car along world axes and points down
		// for rayLength units.
		if (UnityEngine.Physics.Raycast(transform.position + new UnityEngine.Vector3(0, 0.1f, -1), UnityEngine.Vector3.down, out hit, rayLength))
		{
			// A hit on something not tagged Ground returns without touching grounded, so the
			// previous value stays.
			if (hit.collider.tag != "Ground")
			{
				return;
			}
			hitName = hit.collider.name;
			grounded = true;
			// Friction follows the collider's name: Ground uses concreteFriction, ice uses
			// iceFriction, and any other Ground-tagged name keeps the current friction.
			if (hitName == "Ground")
			{
				friction = concreteFriction;
			}
			if (hitName == "ice")
			{
				friction = iceFriction;
			}
		}
		else
		{
			grounded = false;
		}
	}

	public virtual void Main()
	{
	}
}
