/*
 * Makes a lamp glow after a goal and keeps goal statistics. Goal starts a timer of kesto seconds,
 * shows the glow object, counts the goal and updates the "mostGoals" best in PlayerPrefs. While
 * the timer runs, Update calls Hehku, which counts the timer down and cycles the lamp colour
 * between yellow and red. After that Update hides the glow and sets the lamp back to white.
 */
using System;
using UnityEngine;
[System.Serializable]
public class maaliLamppu : MonoBehaviour {
	public GameObject valohehku;
	public Renderer lamppuRendi;
	public float kesto = 2f;
	/// <summary>
	/// Half period of the colour cycle: a full yellow-red-yellow swing takes 2 × 0.6 = 1.2 seconds.
	/// </summary>
	private float hehkunopeus = 0.6f;
	private float valoTimer;
	private Renderer valoRendi;
	private Color lerpedColor = Color.yellow;
	public int currentGoalCount = 0;
	public virtual void Start(){
		valoRendi = valohehku.GetComponent<Renderer>();
		valoRendi.enabled = false;
	}
	public virtual void Update(){
		if(valoTimer > 0){
			Hehku();
		}
		else{
			// Clamps the small negative value left after the last countdown step.
			valoTimer = 0;
			valoRendi.enabled = false;
			lamppuRendi.material.color = Color.white;
		}
	}

	public virtual void Goal (){
		valoTimer = kesto;
		valoRendi.enabled = true;
		currentGoalCount++;
		PlayerPrefs.SetInt("LattyyPussiin",1);
		// The first goal ever recorded creates the key, so the comparison below always has a
		// stored value.
		if(!PlayerPrefs.HasKey("mostGoals")) PlayerPrefs.SetInt("mostGoals",currentGoalCount);
		if(currentGoalCount > PlayerPrefs.GetInt("mostGoals")) PlayerPrefs.SetInt("mostGoals",currentGoalCount);
	}
	public virtual void Hehku(){
		valoTimer -= Time.deltaTime;
		// PingPong rises from 0 to 0.6 and falls back; dividing by 0.6 gives a lerp fraction from
		// 0 to 1, so at Time.time 0.3 the colour is halfway between yellow and red.
		var fraction = Mathf.PingPong(Time.time,hehkunopeus)/hehkunopeus;
		lerpedColor = Color.Lerp(Color.yellow,Color.red,fraction);
		lamppuRendi.material.color = lerpedColor;
	}
}
