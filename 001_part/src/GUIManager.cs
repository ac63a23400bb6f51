/*
 * Receives the commands that buttonScript sends by name to the root object, and tracks which
 * button is selected so that the previous one is sent UnSelect. Most commands do one of three
 * things: toggle or cycle values in PlayerPrefs (camera mode, volumes, weather, shadows, a flag),
 * forward a message to the object tagged Audio, or load another scene through MySceneLoader.
 * Restart and Goto call Score.GameOver before loading, so leaving a run counts like a crash.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	private GameObject previousSelection;	//the previously selected button

	void Start () {
	}


	void Update () {
	}

	//Function for storing currently selected button

	void Selection(GameObject go){	

		//If selection is not empty and differs from the previously selected 
		//button then send a message to that button

		if (previousSelection != null && go != previousSelection) previousSelection.SendMessage("UnSelect", SendMessageOptions.DontRequireReceiver);

		//assign currently selected button for previousSelection

		previousSelection = go;

	}
	
	
	//The functions that buttons will call when pressed are defined here

	void Song(){

		int trackNum = 0;
		trackNum = PlayerPrefs.GetInt("TrackNum");

		GameObject audio = null;
		audio = GameObject.FindWithTag("Audio");        
		// GetInt yields 0 for an unset key, so the first press requests track 1 and a stored 2
		// requests track 3. TrackNum is not written back here.
		trackNum++;

		if(audio != null)
			audio.SendMessage("PlayTrack", trackNum);
	}

	void Camera(){

		if (PlayerPrefs.HasKey("ThirdPersonMode")){
			SendMessage("VaihdaKamera", false);
		}else{
			SendMessage("VaihdaKamera", true);		
		}
	}

	void CameraTitle(){

		// Toggles by the key's presence, not its value: an existing ThirdPersonMode is deleted and
		// a missing one is created as 0. ThirdPersonModeActivated is set once and never cleared
		// here.
		if (PlayerPrefs.HasKey("ThirdPersonMode")){			
			PlayerPrefs.DeleteKey("ThirdPersonMode");
		}
		else{
		
			PlayerPrefs.SetInt("ThirdPersonMode", 0);
			
			if(!PlayerPrefs.HasKey("ThirdPersonModeActivated"))
				PlayerPrefs.SetInt("ThirdPersonModeActivated", 1);

			
		}
	}



	void Sfx(){

		// Cycles the volume in 0.2 steps. From 0 (or unset) it rises to 0.2, 0.4 and so on until
		// it is at least 1, and the next press wraps it to 0 and sets MuteSFX. Every rise deletes
		// MuteSFX.
		if(PlayerPrefs.GetFloat("SFXVolume") > 0){

			if(PlayerPrefs.GetFloat("SFXVolume") < 1f){
				PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
				PlayerPrefs.DeleteKey("MuteSFX");
			}else{
				PlayerPrefs.SetFloat("SFXVolume", 0);
				PlayerPrefs.SetInt("MuteSFX", 0);
			}
		}else{
			PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
			PlayerPrefs.DeleteKey("MuteSFX");
		}

		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
	}

	void Music(){
		// Runs the same cycle as Sfx, but for MusicVolume and Mute.
		if(PlayerPrefs.GetFloat("MusicVolume") > 0){

			if(PlayerPrefs.GetFloat("MusicVolume") < 1f){
				PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
				PlayerPrefs.DeleteKey("Mute");
			}else{
				PlayerPrefs.SetFloat("MusicVolume", 0);
				PlayerPrefs.SetInt("Mute", 0);
			}
		}else{
			PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
			PlayerPrefs.DeleteKey("Mute");
		}

		GameObject audio = null;
		audio = GameObject.FindWithTag("Audio");
		
		if(audio)
			audio.SendMessage("SetVolume", 0);
	}

	void Retry(){
		MySceneLoader.LoadLevel(MySceneLoader.loadedLevelName());
	}

	void Quit(){	
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before leaving a
		// paused or slowed game.
		Time.timeScale = 1f;
    	MySceneLoader.LoadLevel("selectStage");	
	}
	

	void Restart(){
    	Score.GameOver();
		Time.timeScale = 1;
		MySceneLoader.Reload();
	}
	
	void Goto(string levelname){
    	Score.GameOver();		
  		Time.timeScale = 1;
    	MySceneLoader.LoadLevel(levelname);
	}

	void Weather(){

		int amountofclouds = PlayerPrefs.GetInt("WeatherChanges");

		if(amountofclouds < 1){

			amountofclouds = 1;

			PlayerPrefs.SetInt("WeatherChanges", amountofclouds);

		}else{

			amountofclouds = 0;

			PlayerPrefs.SetInt("WeatherChanges", amountofclouds);
		}


	}

	
	void Shadows(){
		int laatu = PlayerPrefs.GetInt("Shadows");
		
		// Toggles between 0 and 1 and uses the result directly as the quality level index. Passing
		// true also applies the expensive changes at once.
		if(laatu < 1){
			laatu = 1;
		}else{
			laatu = 0;
		}
		
		PlayerPrefs.SetInt("Shadows", laatu);
		QualitySettings.SetQualityLevel(laatu, true);
	}

	
	void Paintshop(){
		MySceneLoader.LoadLevel("customize");
	}

	void Everyplay(){
		MySceneLoader.LoadLevel("everyplay");
	}

	void EveryplayVideos(){
	}

	void EveryplayFacecam(){
	}

	void Credits(){
		MySceneLoader.LoadLevel("credits");	
	}
	
	void TurboDismount(){
		Application.OpenURL("itms-apps://itunes.apple.com/app/id881155044");
	}

	void RGBE(){
		Application.OpenURL("itms-apps://itunes.apple.com/app/id887362336");	
	}

	void Pakocalypse(){

		Debug.Log("Pakocalypse clicked");

		// A missing key counts as off, so the first press stores 1.
		if(!PlayerPrefs.HasKey("Pakocalypse") || PlayerPrefs.GetInt("Pakocalypse") < 1){
			PlayerPrefs.SetInt("Pakocalypse", 1);
		}else{
			PlayerPrefs.SetInt("Pakocalypse", 0);
		}
	}

	void ExitToSystem(){
		Application.Quit();	
	}

}
