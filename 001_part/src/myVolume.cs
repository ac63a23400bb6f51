/*
 * Applies the saved "MusicVolume" to the attached AudioSource and makes it ignore the listener
 * volume. It leaves the volume as it is when no setting exists.
 */
using UnityEngine;
[System.Serializable]
public class myVolume : MonoBehaviour {


	public virtual void Start(){
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().ignoreListenerVolume = true;
		SetVolume();
	}
	/// <summary>
	/// Public so it can be called again after the setting changes.
	/// </summary>
	public virtual void SetVolume(){
		if(GetComponent<AudioSource>() && PlayerPrefs.HasKey("MusicVolume"))
		 GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
	}
}
