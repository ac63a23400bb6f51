/*
 * Forwards hits on this collider to myRoot as a "GotHit" message when the other object is tagged
 * "Untagged" or "Breakable".
 */
using System;

[Serializable]
public class kauha : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject myRoot;
	
	public kauha()
	{
	}

    public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		if (this.myRoot == null)
			return;
		// DontRequireReceiver lets the message go out even when myRoot has no GotHit handler.
		if (collision.gameObject.tag == "Untagged" || collision.gameObject.tag == "Breakable")
			this.myRoot.SendMessage("GotHit", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main()
	{
	}
}
