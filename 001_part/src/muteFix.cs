/*
 * Sets an AudioSource's volume from saved settings each frame. Music follows "MusicVolume" and
 * ignores the listener volume. Sound effects follow "SFXVolume".
 */
using UnityEngine;
[System.Serializable]
public class muteFix : MonoBehaviour {
	public bool music;
	public bool sfx = true;
	private AudioSource myAudio;
	public virtual void Awake(){
		myAudio = GetComponent<AudioSource>();
		// Starts silent, so nothing plays loudly before the saved setting is applied.
		myAudio.volume = 0;
		if(music){
			// Music ignores AudioListener.volume and follows only its own saved level.
			myAudio.ignoreListenerVolume = true;
		}
	}
	public virtual void Update(){
		if(music){
			if(PlayerPrefs.HasKey("MusicVolume"))	myAudio.volume = PlayerPrefs.GetFloat("MusicVolume");
 		}
		// When both flags are set, the sound effect setting is applied last and wins.
		if(sfx){
			// Sound effects are either fully on or silent; any SFXVolume above 0 means 1.
			if(PlayerPrefs.GetFloat("SFXVolume") > 0)
	 		myAudio.volume = 1;
			else if(PlayerPrefs.HasKey("SFXVolume"))
				myAudio.volume = 0;
 		}
	}
}
