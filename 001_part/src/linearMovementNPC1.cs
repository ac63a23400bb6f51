/*
 * Drives a rigidbody along one of its own axes, checked in the order z, y, x, by setting its
 * velocity each frame. Past maxDist on the matching world axis, it returns to startPos, stops, and
 * waits a random time around delay before moving again. Start begins with that wait, so the first
 * movement also comes after a pause.
 */
using System;
using System.Collections;

[Serializable]
public class linearMovementNPC1 : UnityEngine.MonoBehaviour
{
	public float moveSpeed;
	
	public UnityEngine.Vector3 startPos;
	
	public float maxDist;
	
	public float delay;
	
	public bool x;
	
	public bool y;
	
	public bool z;
	
	public bool hold;
	
	public linearMovementNPC1()
	{
		moveSpeed = 10f;
		maxDist = 300;
		delay = 2.8f;
		z = true;
	}
	
	public virtual void Start()
	{
		this.startPos = transform.position;
		this.hold = true;
		// hold is set before Looper starts, so Update does nothing until the first wait ends.
		GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		StartCoroutine(Looper());
	}
	
	public virtual void Update()
	{
		if (hold)
			return;
		// Velocity is set each frame to moveSpeed units a second along the chosen axis.
		if (z)
		{
			GetComponent<UnityEngine.Rigidbody>().velocity = transform.forward * moveSpeed;
			if (transform.position.z >= maxDist)
				StartCoroutine(Looper());
		}
		else if (y)
		{
			GetComponent<UnityEngine.Rigidbody>().velocity = transform.up * moveSpeed;
			if (transform.position.y >= maxDist)
				StartCoroutine(Looper());
		}
		else if (x)
		{
			GetComponent<UnityEngine.Rigidbody>().velocity = transform.right * moveSpeed;
			if (transform.position.x >= maxDist)
				StartCoroutine(Looper());
		}
	}
	
	public virtual IEnumerator Looper()
	{
		transform.position = this.startPos;
		this.hold = true;
		// Clearing velocity keeps the body from carrying its old speed away from the reset point.
		GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		// The float Range gives delay plus or minus 1, so with the default 2.8 the wait is 1.8 to
		// 3.8 seconds.
		yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(delay - 1, delay + 1));
		if (GetComponent<UnityEngine.AudioSource>()) GetComponent<UnityEngine.AudioSource>().Play();
		hold = false;
	}
	
	public virtual void Main()
	{
	}
}
