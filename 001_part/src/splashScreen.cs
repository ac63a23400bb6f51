/*
 * Awake sets quality level 1 and marks FirstBoot. Start then fixes the frame rate at 60, writes
 * defaults for any missing settings and advances the StartNumber counter. After waiting delay
 * seconds it saves PlayerPrefs and loads the whereTo scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class splashScreen : MonoBehaviour {

	[SerializeField]
	public string whereTo= "title";
	[SerializeField]
	public float  delay= 1.6f;
	private int moneskaynnistys;

	public splashScreen() {
	}

	public virtual void  Awake () {
		QualitySettings.SetQualityLevel(1, true);
		PlayerPrefs.SetInt("FirstBoot",1);
	}

	public virtual System.Collections.IEnumerator  Start () {
		Application.targetFrameRate = 60;
		if (!PlayerPrefs.HasKey("MusicVolume")) PlayerPrefs.SetFloat("MusicVolume",1f);
		if (!PlayerPrefs.HasKey("SFXVolume")) PlayerPrefs.SetFloat("SFXVolume",1f);
		if (!PlayerPrefs.HasKey("Score")) PlayerPrefs.SetInt("Score",0);
		if (!PlayerPrefs.HasKey("WeatherChanges")) PlayerPrefs.SetInt("WeatherChanges",0);
		if (!PlayerPrefs.HasKey("Shadows")) PlayerPrefs.SetInt("Shadows",1);
		Score.alkuMenu=1;

		if (!PlayerPrefs.HasKey("StartNumber")) PlayerPrefs.SetInt("StartNumber",0);
		if (!PlayerPrefs.HasKey("NagTime")) PlayerPrefs.SetInt("NagTime",3);
		moneskaynnistys = PlayerPrefs.GetInt("StartNumber");
		// StartNumber counts launches up to NagTime and then wraps to 0, so with the default
		// NagTime of 3 the stored values run 1, 2, 3, 0, 1 on successive starts.
		if(moneskaynnistys < PlayerPrefs.GetInt("NagTime")) moneskaynnistys++;
		else moneskaynnistys = 0;
		PlayerPrefs.SetInt("StartNumber", moneskaynnistys);
		yield return new WaitForSeconds(delay);
		if (!PlayerPrefs.HasKey("PlayerName")) PlayerPrefs.SetString("PlayerName", string.Empty);
		if (!PlayerPrefs.HasKey("RecordName")) PlayerPrefs.SetString("RecordName", string.Empty);

		// Save writes the values set above to disk before the scene changes.
		PlayerPrefs.Save();
		MySceneLoader.LoadLevel(whereTo);
	}

	public virtual void Main() {
	}
}
