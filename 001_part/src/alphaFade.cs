/*
 * Lowers the material's alpha by fadeSpeed per second and removes this component once alpha
 * reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class alphaFade : MonoBehaviour {
	public float fadeSpeed = 0.8f;
	public Renderer rendi;
	
	public void Start () {
		rendi = GetComponent<Renderer>();
		Color c = rendi.material.color;
		// Starting above 1 keeps the object opaque for a short moment before the fade shows.
		c.a = 1.1f;
		rendi.material.color = c;
	}

	void Update () {
		if (rendi.material.color.a > 0) {
			Color c = rendi.material.color;
			c.a = rendi.material.color.a - fadeSpeed *Time.deltaTime;
			rendi.material.color = c;
		}
		if (rendi.material.color.a <= 0) Destroy (this);
	}
}
