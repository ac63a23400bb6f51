/*
 * Makes a bird take flight when a Player- or Enemy-tagged collider enters its trigger, and keeps a
 * PlayerPrefs count of birds the player has triggered toward an achievement. OnTriggerEnter starts
 * the fly animation and the BirdBrain coroutine, which keeps picking random target points. Update
 * then flies toward the current target and deactivates the bird above a height of 70. The done
 * flag stops a bird from counting more than once, and from counting at all once the stored total
 * reaches 100.
 */
using System;
using System.Collections;

public class birdTrigger : UnityEngine.MonoBehaviour
{
	public string idleAnim = "bird_idle";

	public string flyAnim = "bird_fly";

	public float MaxWaitTime = 2f;

	public float RandomPositionXRange = 5f;

	public float RandomPositionYRange = 5f;

	public float RandomPositionZRange = 5f;

	public float RotSpeed = 1f;

	public float MoveSpeed = 5f;

	public float AnimSpeed = 2f;

	public UnityEngine.Vector3 targetPosition;

	public bool fly = false;

	private UnityEngine.Animation anim;

	public string achievementID = "Birdman";

	public int currentCount;

	private bool done = false;

	public birdTrigger()
	{
		idleAnim = "bird_idle";
		flyAnim = "bird_fly";
		MaxWaitTime = 2f;
		RandomPositionXRange = 5f;
		RandomPositionYRange = 5f;
		RandomPositionZRange = 5f;
		RotSpeed = 1f;
		MoveSpeed = 5f;
		AnimSpeed = 2f;
		achievementID = "Birdman";
	}

	public virtual void Awake()
	{
		anim = this.GetComponent<UnityEngine.Animation>();
		anim.Play(idleAnim);
		// The fly clip starts at AnimSpeed; Update eases it down toward 1.
		anim[flyAnim].speed = AnimSpeed;
		// With 100 or more birds already stored, this bird will not add to the count.
		if (UnityEngine.PlayerPrefs.GetInt("BirdCount") >= 100)
		{
			done = true;
		}
		currentCount = UnityEngine.PlayerPrefs.GetInt("BirdCount");
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy")
		{
			UnityEngine.Debug.Log("bird hit");
			anim.Play(flyAnim);
			// One BirdBrain loop a bird: it sets fly when it starts.
			if (!fly) StartCoroutine(BirdBrain());
		}
		// The flight reaction above still runs when done is set; only the counting below is
		// skipped.
		if (done)
		{
			return;
		}
		if (other.gameObject.tag == "Player")
		{
			done = true;
			// Rereading PlayerPrefs picks up birds counted by others since this one's Awake.
			currentCount = UnityEngine.PlayerPrefs.GetInt("BirdCount");
			currentCount++;
			UnityEngine.PlayerPrefs.SetInt("BirdCount", currentCount);
			UnityEngine.Debug.Log(currentCount + " birds hit by player");
			if (currentCount >= 100)
			{
				Unlock();
			}
		}
	}

	public virtual void Update()
	{
		if (!fly)
		{
			return;
		}
		// AnimSpeed eases toward 1 and stops once it is within 0.05 of it; BirdBrain sets it back
		// to 2 at each new target.
		if (AnimSpeed > 1.05f)
		{
			AnimSpeed = UnityEngine.Mathf.Lerp(AnimSpeed, 1f, UnityEngine.Time.deltaTime * 1.6f);
		}
		anim[flyAnim].speed = AnimSpeed;
		// PingPong over 2 makes MoveSpeed cycle between 4 and 6 with game time.
		MoveSpeed = UnityEngine.Mathf.PingPong(UnityEngine.Time.time, 2f) + 4f;
		// The bird moves along its current facing, and the Slerp below bends that facing toward
		// targetPosition.
		transform.Translate(transform.forward * UnityEngine.Time.deltaTime * MoveSpeed, UnityEngine.Space.World);
		UnityEngine.Quaternion targetRotation;
		targetRotation = UnityEngine.Quaternion.LookRotation(targetPosition - transform.position);
		transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, RotSpeed * UnityEngine.Time.deltaTime);
		if (transform.position.y > 70)
		{
			// Deactivating the GameObject also stops the BirdBrain coroutine.
			gameObject.SetActive(false);
		}
	}

	public virtual IEnumerator BirdBrain()
	{
		fly = true;
		while (true)
		{
			// Waits a random 0 to MaxWaitTime seconds before picking the next target.
			yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.value * MaxWaitTime);
			UnityEngine.Vector3 localTarget;
			localTarget = default(UnityEngine.Vector3);
			localTarget.x = (UnityEngine.Random.value * 2 - 1) * RandomPositionXRange;
			// The height offset is never negative, 0 to 3 times the Y range (0 to 15 by default),
			// so each target is level with the bird or higher.
			localTarget.y = UnityEngine.Random.value * 3 * RandomPositionYRange;
			localTarget.z = (UnityEngine.Random.value * 2 - 1) * RandomPositionZRange;
			// Targets are relative to where the bird is now, so it keeps drifting and climbing.
			targetPosition = transform.position + localTarget;
			AnimSpeed = 2f;
		}
	}

	public virtual void Unlock()
	{
		done = true;
		UnityEngine.PlayerPrefs.SetInt(achievementID, 1);
		UnityEngine.Debug.Log("Achievement: " + achievementID);
	}

	public virtual void Main()
	{
	}
}
