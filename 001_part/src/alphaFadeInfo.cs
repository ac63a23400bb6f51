/*
 * Sets the material alpha to 0.3, then removes this component after Score.duration seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class alphaFadeInfo : MonoBehaviour {
	private float fadeSpeed = 1.0f;
	public Renderer rendi;
	
	void Start () {
		rendi = GetComponent<Renderer>();
		Color c = rendi.material.color;
		c.a = 0.3f;
		rendi.material.color = c;
		Destroy (this, Score.duration);
	}
}
