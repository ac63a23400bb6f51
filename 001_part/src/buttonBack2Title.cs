/*
 * Works only while core.isPaused is set and Score.gameOver is not. Joystick button 15 then starts
 * Click, which shows materials[1] for 0.1 s, shows the loading text and loads the whereTo scene.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class buttonBack2Title : MonoBehaviour {
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo="game";
	public String initText="QUIT";
	private String loadText="LOADING";
	
	void Start() {
		if (teksti) teksti.text = initText;
	}
	
	void Update () {
		if ((Score.gameOver)||(!core.isPaused)) return;
		if ((core.isPaused) && Input.GetButtonDown ("joystick button 15")) StartCoroutine(Click ());
	}
	
	public IEnumerator Click () {
		
		// When materials is not empty it needs at least two entries, because index 1 is read.
		if (materials.Length>0) GetComponent<Renderer>().material = materials[1];
		
		// WaitForSeconds counts scaled time, so the time scale is reset first to let the 0.1 s
		// wait finish.
		Time.timeScale = 1;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.1f);
		if (materials.Length>0) GetComponent<Renderer>().material = materials[0];
		
		if (teksti) teksti.text = loadText;
		yield return null;
		MySceneLoader.LoadLevel(whereTo);
	}

}
