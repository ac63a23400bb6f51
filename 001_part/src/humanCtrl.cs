/*
 * Drives an on-foot character that keeps walking forward, steered by button state or the
 * horizontal axis, until it reaches a "Parked" car or crashes. Update blends steering, friction
 * and speed, moves the transform along a smoothed velocity and picks an animation from speed. A
 * crash sets the bump flag, and Bump swaps in a ragdoll and calls Score.GameOver. Touching a
 * parked car hands control and the camera to that car.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class humanCtrl : MonoBehaviour
{
	public Transform ragdoll;

	private float initFriction = 1f;

	public float friction = 1f;

	public float sideFriction = 0.99f;

	public float speed = 5;

	private float initSpeed;

	public float acceleration = 1.1f;

	public float deceleration = 0.1f;

	public float turnSpeed = 6;

	public float angleLimit = 81;

	public bool smoothTurn = true;

	public bool noSkidmarks;

	public ParticleSystem skidRight;

	public ParticleSystem skidLeft;

	private bool bump;

	public GameObject exploPrefab;

	public float rayLength = 1.5f;

	public string hitName;

	public bool grounded;

	private float turnAngle;

	private Vector3 curVel = Vector3.zero;

	private float steer;

	private string levelScore;

	private string levelTime;

	public float distToGround;

	public string walkAnim = "driver_walk";

	public string idleAnim = "driver_idle";

	public string jogAnim = "driver_jog";

	public bool cheatEnabled;

	public humanCtrl()
	{
	}

	public virtual void Awake()
	{
		Score.gameStarted = false;
	}

	public virtual void Start()
	{
		getButtons.SetSteering(turnSpeed, gameObject.name);
		Score.gameStarted = false;
		GameObject.Find("mainCamRoot").GetComponent<follower>().target = transform;
		GetComponent<Animation>().Play(idleAnim);
		if (!PlayerPrefs.HasKey("ZombieKillCount"))
		{
			PlayerPrefs.SetInt("ZombieKillCount", 0);
		}
		levelScore = MySceneLoader.loadedLevelName() + "_score";
		levelTime = MySceneLoader.loadedLevelName() + "_time";
		Score.gameOver = false;
		Score.newRecord = false;
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0f, -1.5f, 0.2f);
		if (GetComponent<Collider>())
		{
			// The ray length in GroundCheck comes from this value: half the collider height plus
			// 0.1.
			distToGround = GetComponent<Collider>().bounds.extents.y + 0.1f;
		}
		// The configured speed becomes the target, and walking starts from rest and builds up in
		// Update at acceleration units per second.
		initSpeed = speed;
		speed = 0;
		initFriction = friction;
	}

	public virtual void Cheat()
	{
	}

	public virtual void Update()
	{
		// gameStarted is forced false every frame while on foot, so Score.time stays at zero until
		// a car is taken.
		Score.gameStarted = false;
		if (!Score.gameStarted)
		{
			Score.time = 0;
		}
		// Bump clears the flag, so after a crash the rest of this frame still runs unless the game
		// is paused.
		if (bump)
		{
			Bump();
		}
		if (bump || core.isPaused)
		{
			return;
		}
		if (Input.GetKeyDown("c"))
		{
			Cheat();
		}
		if (cheatEnabled)
		{
			transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * 15f);
			transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * 3f);
		}
		GroundCheck();
		// Vector3.Angle is unsigned, from 0 to 180 degrees. With angleLimit 81, friction moves
		// toward sideFriction only while the velocity is within 81 degrees of facing; past that it
		// recovers toward its start value.
		float angle = Vector3.Angle(curVel, transform.forward);
		steer = getButtons.steer;
		if (getButtons.right || !((double)Input.GetAxis("Horizontal") <= 0.0))
		{
			steer = Mathf.Lerp(steer, 1f, Time.deltaTime * turnSpeed);
			if (angle < angleLimit && angle > -angleLimit)
			{
				friction = Mathf.Lerp(friction, sideFriction, Time.deltaTime * deceleration);
			}
			else
			{
				friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
			}
			// Turning above speed 0.6 sheds speed at deceleration per second, and speed comes back
			// only while no turn input is held.
			if (speed > 0.6f)
			{
				speed -= Time.deltaTime * deceleration;
			}
		}
		else if (getButtons.left || !((double)Input.GetAxis("Horizontal") >= 0.0))
		{
			steer = Mathf.Lerp(steer, -1f, Time.deltaTime * turnSpeed);
			if (angle < angleLimit && angle > -angleLimit)
			{
				friction = Mathf.Lerp(friction, sideFriction, Time.deltaTime * deceleration);
			}
			else
			{
				friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
			}
			if (speed > 0.6f)
			{
				speed -= Time.deltaTime * deceleration;
			}
		}
		else
		{
			if (smoothTurn)
			{
				steer = Mathf.Lerp(steer, 0f, Time.deltaTime * turnSpeed);
			}
			else
			{
				steer = 0;
			}
			friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
			if (speed < initSpeed)
			{
				speed += Time.deltaTime * acceleration;
			}
			else
			{
				speed = initSpeed;
			}
		}
		turnAngle = steer * turnSpeed;
		// In the air, speed decays toward 0.1 and curVel is not updated below, so the character
		// drifts on its last heading.
		if (!grounded)
		{
			speed = Mathf.Lerp(speed, 0.1f, Time.deltaTime * deceleration);
		}
		transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * 30f);
		transform.localEulerAngles = new Vector3((float)0, transform.localEulerAngles.y, 0f);
		if (grounded)
		{
			if (bump)
			{
				return;
			}
			curVel = Vector3.Lerp(curVel, transform.forward, 5 * Time.deltaTime);
			if (!noSkidmarks)
			{
				// Skid particles emit while steering past 0.7 either way, or while curVel is
				// shorter than 0.8 times friction. With friction 1, a velocity length under 0.8,
				// as after a sharp turn, emits.
				if (steer > 0.7f || steer < -0.7f || !(curVel.sqrMagnitude >= friction * 0.8f * (friction * 0.8f)))
				{
					skidRight.SetEmissionRate(30f);
					skidLeft.SetEmissionRate(30f);
				}
				else
				{
					skidRight.SetEmissionRate(0f);
					skidLeft.SetEmissionRate(0f);
				}
			}
		}
		transform.Translate(curVel * speed * Time.deltaTime, Space.World);
		if (!((double)transform.position.y >= -5.0) && !Score.gameOver)
		{
			bump = true;
			Bump();
		}
		GetComponent<Animation>()[walkAnim].speed = Mathf.Clamp(speed, 0.1f, 2.4f);
		GetComponent<Animation>()[jogAnim].speed = Mathf.Clamp(speed / 3, 1.1f, 1.8f);
		// At or below speed 0.1 the idle animation plays, below 3.1 walk, and from 3.1 jog. Jog
		// playback runs at speed divided by 3, clamped to 1.1–1.8.
		if (speed > 0.1f && speed < 3.1f)
		{
			GetComponent<Animation>().CrossFade(walkAnim, 0.2f);
		}
		else if (speed >= 3.1f)
		{
			GetComponent<Animation>().CrossFade(jogAnim, 0.2f);
		}
		else
		{
			GetComponent<Animation>().CrossFade(idleAnim, 0.2f);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Layer 8 is the only layer GroundCheck accepts as ground. Hitting anything else not
		// tagged "Score" or "Parked" marks a crash for the next Update.
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score"
           && collision.gameObject.tag != "Parked")
		{
			bump = true;
		}
		else if (collision.gameObject.tag == "Parked")
		{
			// Hand-over to the car: this collider and body stop, the tags swap so the car becomes
			// "Player", and the car's engine starts. The camera then follows the car and
			// gameStarted is set before this object is destroyed.
			GetComponent<Collider>().enabled = false;
			gameObject.tag = "Score";
			collision.gameObject.tag = "Player";
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().isKinematic = true;
			collision.gameObject.GetComponent<carCtrl2>().StartEngine();
			GameObject.Find("mainCamRoot").GetComponent<follower>().target = collision.gameObject.transform;
			Score.gameStarted = true;
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Blocker()
	{
		bump = true;
	}

	public virtual void Bump()
	{
		if (!bump)
		{
			return;
		}
		bump = false;
		if (skidRight != null && skidLeft != null)
		{
			skidRight.transform.parent = null;
			skidLeft.transform.parent = null;
		}
		Score.GameOver();
		if (GetComponent<Rigidbody>())
		{
			UnityEngine.Object.Destroy(GetComponent<Rigidbody>());
		}
		if (GetComponent<Collider>())
		{
			UnityEngine.Object.Destroy(GetComponent<Collider>());
		}
		Transform ragdollInstance = UnityEngine.Object.Instantiate(ragdoll, this.transform.position, this.transform.rotation);
		CopyTransformsRecurse(this.transform, ragdollInstance);
		foreach (Transform child in this.transform)
		{
			child.gameObject.SetActive(false);
		}
		UnityEngine.Object.Instantiate(exploPrefab, this.transform.position, Quaternion.identity);
	}

	public static void CopyTransformsRecurse(Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		// Children of dst are matched to src's direct children by name only; unmatched ones keep
		// the ragdoll prefab's pose.
		foreach (Transform child in dst)
		{
			Transform srcChild = src.Find(child.name);
			if (srcChild)
			{
				CopyTransformsRecurse(srcChild, child);
			}
		}
	}

	public virtual void GroundCheck()
	{
		if (cheatEnabled)
		{
			grounded = false;
		}
		else
		{
			RaycastHit raycastHit = default(RaycastHit);
			if (UnityEngine.Physics.Raycast(transform.position + new Vector3((float)0, 0.1f, (float)0), Vector3.down, out raycastHit, distToGround + 0.1f))
			{
				// A hit on any layer other than 8 returns without touching grounded, so the
				// previous value is kept.
				if (raycastHit.collider.gameObject.layer != 8)
				{
					return;
				}
				hitName = raycastHit.collider.name;
				grounded = true;
			}
			else
			{
				grounded = false;
			}
		}
	}

	public virtual IEnumerator ManualRestart()
	{
		// A new touch or the R key restarts, except while an ad or the share screen is showing.
		if (Score.adTime || Score.shareScreen)
		{
			yield break;
		}
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown("r"))
		{
			Score.manualRestart = true;
			yield return new WaitForSeconds(0.1f);
			MySceneLoader.Reload();
		}
	}

	public virtual IEnumerator Restart()
	{
		// The share-screen path waits 3.1 seconds in total and turns on Score.shareButtons; the
		// plain path reloads after 2.8 seconds.
		if (Score.shareScreen)
		{
			yield return new WaitForSeconds(1.0f);
			Score.shareButtons = true;
			Score.Restart();
			yield return new WaitForSeconds(2.1f);
			MySceneLoader.Reload();
		}
		else
		{
			yield return new WaitForSeconds(1.6f);
			Score.Restart();
			yield return new WaitForSeconds(1.2f);
			MySceneLoader.Reload();
		}
	}
}
