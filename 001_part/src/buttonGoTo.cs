/*
 * Click shows materials[1] for 0.1 s with a sound, resets the time scale, shows the loading text
 * and then loads the whereTo scene through MySceneLoader.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class buttonGoTo : MonoBehaviour {
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo="game";
	public String initText="QUIT";
	private String loadText="LOADING";
	
	public Renderer rendi;
	
	void Start() {
		// rendi is only set here, so Click depends on Start having run first.
		rendi = GetComponent<Renderer>();
		if (teksti) teksti.text = initText;
	}
	
	public IEnumerator Click () {
		
		if (materials.Length>0) rendi.material = materials[1];
		
		// This runs before the wait because the 0.1 s WaitForSeconds below counts scaled time.
		Time.timeScale = 1;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.1f);
		if (materials.Length>0) rendi.material = materials[0];
		
		if (teksti) teksti.text = loadText;
		yield return null;
		// Going to the title also hides the banner through AdManager.
		if (whereTo == "title" && AdManager.Instance) AdManager.Instance.PiilotaBanneri();
		MySceneLoader.LoadLevel(whereTo);
	}
}
