/*
 * Moves a rigidbody along its local forward, up or right axis, checked in that order, and sends it
 * back to where it started once it passes maxDist. Looper hides all child renderers, resets the
 * position and waits a randomized delay. It then picks a new random speed, sends "TuhoaJuna" to
 * the object, plays any attached AudioSource and shows the object again. Start runs Looper at
 * once, so the object begins hidden and waiting.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class linearMovementNPCTrain : MonoBehaviour {

	public float moveSpeed = 10.0f;
	public Vector3 startPos;
	public float maxDist = 300;
	public float delay = 2.8f;
	public float delayRandomFeed = 1;
	/// <summary>
	/// The x, y and z flags choose the axis of travel; z wins over y, and y wins over x, when more
	/// than one is set.
	/// </summary>
	public bool x;
	public bool y;
	public bool z = true;
	/// <summary>
	/// Set while Looper is resetting; Update does nothing until it clears.
	/// </summary>
	public bool hold;
	private Rigidbody rb;
	private Component[] children;

	public virtual void Start(){
		rb = this.GetComponent<Rigidbody>();
		startPos = transform.position;

		rb.velocity = Vector3.zero;
		StartCoroutine(Looper());
	}
	public virtual void Update(){
		if(hold){
			return;
		}
		if(z){
			// Speed is multiplied by the frame time, so at about 60 fps (deltaTime ≈ 0.0167) a
			// moveSpeed of 3000 gives about 50 units per second.
			rb.velocity = transform.forward * Time.deltaTime * moveSpeed;
			// For z and y the world coordinate is compared with maxDist, while the x branch
			// measures distance from startPos.
			if(transform.position.z >= maxDist){
				// A coroutine runs synchronously up to its first yield, so hold is set and the
				// position reset in this same frame, and no second Looper starts next frame.
				StartCoroutine(Looper());
			}
		}
		else if(y){
			rb.velocity = transform.up * Time.deltaTime * moveSpeed;
			if(transform.position.y >= maxDist){
				StartCoroutine(Looper());
			}
		}
		else if(x){
			rb.velocity = transform.right * Time.deltaTime * moveSpeed;
			var dist = Mathf.Abs(startPos.x - transform.position.x);
			if(dist >= maxDist){
				StartCoroutine(Looper());
			}
		}
	}

	public virtual IEnumerator Looper(){
			hold = true;
			Visibility(false);
			transform.position = startPos;
			rb.velocity = Vector3.zero;
			// With delay 2.8 and delayRandomFeed 1, the wait falls between 1.8 and 3.8 seconds.
			yield return new WaitForSeconds(delay + Random.Range(-delayRandomFeed,delayRandomFeed));
			// With integer arguments Random.Range excludes the upper bound, so the speed is 1600
			// to 3999.
			moveSpeed = Random.Range(1600,4000);
			gameObject.SendMessage("TuhoaJuna");
			if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
			hold = false;
			Visibility(true);
	}
	public virtual void Visibility(bool show){
		// Collects every Renderer on this object and its children, so they are all hidden or shown
		// together.
		children = GetComponentsInChildren(typeof(Renderer));
		foreach(var child in children){
			(child as Renderer).GetComponent<Renderer>().enabled = show;
		}
	}
}
