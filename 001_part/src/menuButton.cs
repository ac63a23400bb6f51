/*
 * Drives a menu text button. Start unlocks input through Score.Lukitse(false), finds a target
 * named "target" if none is set, and builds a dimmed and a normal colour. Click is ignored while
 * Score.lukko, Purchase.isPaused or its own lock is set. Otherwise it plays a sound, flashes the
 * text dim for 0.1 seconds and sends "Forward" or "Backward" to the target. Update releases the
 * lock once clickDelay has run out.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class menuButton : MonoBehaviour {
	public GameObject target;
	public bool forwardButton = true;
	public Color[] colors;
	public TextMesh thisText;
	public float clickDelay = 0.4f;
	/// <summary>
	/// Keeps the inspector clickDelay so each click can restart the countdown from the full value.
	/// </summary>
	private float initDelay = 0.4f;
	private bool clickLock;
	public virtual void Start(){
		Score.Lukitse(false);
		initDelay = clickDelay;
		if(!target){
			target = GameObject.Find("target");
		}
		if(!thisText){
			thisText = gameObject.GetComponent<TextMesh>();
		}
		// Replaces any colours set in the inspector: index 0 is a 70% grey at half alpha, index 1
		// the text's starting colour.
		colors = new Color[2];
		colors[0] = new Color(0.7f,0.7f,0.7f,0.5f);
		colors[1] = thisText.color;
	}
	public virtual void Update(){
		// With the default 0.4 seconds, a second click is ignored until 0.4 seconds after the
		// first.
		if(clickLock && clickDelay > 0){
			clickDelay -= Time.deltaTime;
		}
		else{
			clickLock = false;
		}
	}
	public virtual IEnumerator Click(){
		if(Score.lukko == true) yield break;
		if(Purchase.isPaused) yield break;
		if(clickLock) yield break;
		
		clickLock = true;
		clickDelay = initDelay;
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		thisText.color = colors[0];
		yield return new WaitForSeconds(0.1f);
		thisText.color = colors[1];
		if(forwardButton){
			target.SendMessage("Forward");
		}
		else{
			target.SendMessage("Backward");
		}
	}
}
