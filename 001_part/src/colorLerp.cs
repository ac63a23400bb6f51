/*
 * Fades the renderer's material colour from colorFrom to colorTo and back, each leg taking
 * duration seconds.
 */
using UnityEngine;

public class colorLerp : MonoBehaviour {

	public Color colorFrom = Color.red;
	public Color colorTo = Color.yellow;
	public Renderer rendi;
	public float duration = 5.0f;
	
	void Awake(){
		if( !rendi )
			rendi = GetComponent<Renderer>();
	}
	
	void Update(){
		if( !rendi )
			return;
   		
   		float t = Mathf.PingPong(Time.time, duration) / duration;
        rendi.material.color =  Color.Lerp(colorFrom, colorTo, t);
	}

}
