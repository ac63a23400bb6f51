/*
 * Lets a joystick button restart the scene, but only once Score.restart is set. Click plays a
 * sound, flags Score.manualRestart, waits briefly, hides the banner ad if an AdManager exists and
 * reloads the scene.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class manualRestart : MonoBehaviour {
	private bool clicked;
	public virtual void Start(){
		clicked = false;
	}
	public virtual void Update(){
		if(!Score.restart) return;
		if(Input.GetButtonDown("joystick 1 button 0") || Input.GetButtonDown("joystick 1 button 10")){
			StartCoroutine(Click());
		}
	}
	public virtual IEnumerator Click(){
		// The clicked flag makes repeated presses during the wait do nothing.
		if(clicked) yield break;
		
		clicked = true;
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		Score.manualRestart = true;
		// A zero time scale would stop a scaled WaitForSeconds from ever finishing, so the wait is
		// skipped then.
		if(Time.timeScale > 0){
			// The wait is scaled by timeScale, so it lasts 0.1 real seconds: at timeScale 0.5 it
			// is 0.05 game seconds.
			yield return new WaitForSeconds(0.1f * Time.timeScale);
		}
		
		if (AdManager.Instance) AdManager.Instance.PiilotaBanneri();
		MySceneLoader.Reload();
	}

}
