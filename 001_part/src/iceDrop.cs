/*
 * Makes a piece of ice fall after the player first touches it. The collision starts the timer,
 * reports to achieveCounter and schedules destruction after 4 seconds. Update then counts down
 * delay and releases the rigidbody with a spin.
 */
using System;

[Serializable]
public class iceDrop : UnityEngine.MonoBehaviour
{
	public bool timer;
	
	public bool falling;
	
	public float delay;
	
	public UnityEngine.Rigidbody rb;
	
	public UnityEngine.Collider colli;
	
	private int spinDirection;
	
	public iceCounter achieveCounter;
	
	public iceDrop()
	{
		delay = 1.6f;
	}
	
	public virtual void Start()
	{
		rb = GetComponent<UnityEngine.Rigidbody>();
		colli = GetComponent<UnityEngine.Collider>();
		// The int Range(-1, 2) returns -1, 0 or 1, so the clamp leaves it unchanged, and 0 adds no
		// torque.
		spinDirection = UnityEngine.Mathf.Clamp(UnityEngine.Random.Range(-1, 2), -1, 1);
	}
	
	public virtual void Update()
	{
		if (!this.timer || falling)
			return;
		if (this.delay > 0)
		{
			delay -= UnityEngine.Time.deltaTime;
		}
		else
		{
			falling = true;
			// As a trigger, the falling piece passes through other colliders instead of resting on
			// them.
			this.colli.isTrigger = true;
			this.rb.useGravity = true;
			this.rb.isKinematic = false;
			// Torque is added only on the frame that sets falling, because the early return skips
			// every later frame.
			this.rb.AddTorque(transform.forward * 600f * spinDirection * UnityEngine.Time.deltaTime);
			this.rb.AddTorque(transform.right * 200f * spinDirection * UnityEngine.Time.deltaTime);
		}
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		// Once timer or falling is set, further hits are ignored, so each drop is counted once.
		if (falling || this.timer)
			return;
		if (collision.gameObject.tag == "Player")
		{
			this.timer = true;
			this.achieveCounter.PlusOne();
			UnityEngine.Object.Destroy(gameObject, 4f);
		}
	}
	
	public virtual void Main()
	{
	}
}
