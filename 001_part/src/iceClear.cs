/*
 * Keeps an object hidden at zero scale until a collider tagged "Player" touches it. The touch then
 * turns its renderer on and sets the grow flag, which Update tests together with scale against
 * maxSize.
 */
using System;

[Serializable]
public class iceClear : UnityEngine.MonoBehaviour
{
	public float maxSize;
	
	public float growthRate;
	
	public float scale;
	
	private bool grow;
	
	public iceClear()
	{
		maxSize = 1f;
		growthRate = 1f;
	}
	
	public virtual void Start()
	{
		// The object starts invisible and collapsed, and only the Player collision below enables
		// the renderer again.
		transform.localScale = UnityEngine.Vector3.zero;
		GetComponent<UnityEngine.Renderer>().enabled = false;
	}
	
	public virtual void Update()
	{
		if (this.grow && this.scale <= this.maxSize)
		{
		}
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		if (collision.gameObject.tag == "Player")
		{
			this.grow = true;
			GetComponent<UnityEngine.Renderer>().enabled = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
