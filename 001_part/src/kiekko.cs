/*
 * Plays a collision sound for a physics object and can return it to where it started. clips[0]
 * plays for hits by the player and clips[1] for anything else.
 */
using System;

[Serializable]
public class kiekko : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 startSpot;
	
	public UnityEngine.AudioSource myAudio;
	
	public UnityEngine.AudioClip[] clips;
	
	public kiekko()
	{
	}
	
	public virtual void Start()
	{
		this.startSpot = transform.position;
		if (!this.myAudio)
			this.myAudio = GetComponent<UnityEngine.AudioSource>();
	}
	
	/// <summary>
	/// Moves the object back to the position saved in Start and clears its velocity.
	/// </summary>
	public virtual void Blocker()
	{
		transform.position = this.startSpot;
		GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		// Hits from layers 8 and 11 stay silent. Fewer than two clips would leave clips[1] out of
		// range, so that case returns too.
		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 11 || clips.Length < 2)
			return;
		// A sound that is still playing is not cut off by a new hit.
		if (this.myAudio != null && !this.myAudio.isPlaying)
		{
			if (collision.gameObject.tag == "Player")
				this.myAudio.clip = this.clips[0];
			else
				this.myAudio.clip = this.clips[1];
			this.myAudio.Play();
		}
	}
	
	public virtual void Main()
	{
	}
}
