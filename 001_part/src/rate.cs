using UnityEngine;
using System.Collections;

/// <summary>
/// Click gives press feedback by swapping to materials[1], playing the sound and shrinking the
/// button to 90% for 0.1 s. It then restores the button, stores NagTime as 20, opens url, and one
/// frame later loads the "title" scene.
/// </summary>
public class rate : MonoBehaviour {
	
	public Material[] materials;
	public string url = "market://details?id=com.example.app";
	
	private Vector3 startScale, onClickScale;
	
	void Start() {
		
		startScale = transform.localScale;
		onClickScale = startScale * 0.9f;
		
	}
	
	public IEnumerator Click() {
		
		// WaitForSeconds runs on scaled time, so resetting the time scale to 1 lets the press
		// animation finish even if the game was paused.
		Time.timeScale = 1;
		if (materials.Length > 1) { GetComponent<Renderer>().material = materials[1]; }
		if (GetComponent<AudioSource>() ) { GetComponent<AudioSource>().Play(); }
		
		transform.localScale = onClickScale;
		yield return new WaitForSeconds(.1f);
		transform.localScale = startScale;
		
		if (materials.Length > 0) { GetComponent<Renderer>().material = materials[0]; }
		PlayerPrefs.SetInt("NagTime",20);
		
		Application.OpenURL(url);
		yield return null;
		MySceneLoader.LoadLevel("title");
	}
		
}
