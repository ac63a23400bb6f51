using UnityEngine;

/// <summary>
/// Assigns one random texture from automaalit as the renderer's main texture at start.
/// </summary>
public class randomTexture : MonoBehaviour {
	
	public Texture[] automaalit;
	
	private int randomi;
	
	// Use this for initialization
	void Start () {
		
		randomi = Random.Range(0, automaalit.Length);
		
		GetComponent<Renderer>().material.mainTexture = automaalit[randomi];
	
	}
	
}
