/*
 * Lets an object be bumped a set number of times. Light objects react to any collision, heavy ones
 * only to a "Tank". On the last bump it is retagged "Explodable" and given a destroy10 component.
 */
using System;

[Serializable]
public class kaatuvainen : UnityEngine.MonoBehaviour
{
	public bool heavy;
	
	public int hitpoints;
	
	public kaatuvainen()
	{
		hitpoints = 3;
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		if (this.hitpoints <= 0)
			return;
		if (!this.heavy)
			this.Bump();
		else if (collision.gameObject.tag == "Tank")
			this.Bump();
	}
	
	public virtual void Bump()
	{
		if (Score.gameOver)
			return;
		// A rigidbody is added on the first bump if none exists, so a static prop becomes
		// physical.
		if (GetComponent<UnityEngine.Rigidbody>() == null)
			gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
		GetComponent<UnityEngine.Rigidbody>().mass = 100f;
		GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Vector3.up * 10f);
		this.hitpoints--;
		// With the default 3 hitpoints, the third bump marks the object.
		if (this.hitpoints <= 0)
		{
			tag = "Explodable";
			if (GetComponent<destroy10>() == null)
				gameObject.AddComponent(typeof(destroy10));
		}
	}
	
	public virtual void Main()
	{
	}
}
