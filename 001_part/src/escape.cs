using UnityEngine;
using System.Collections;

public class escape : MonoBehaviour {

	bool clicked;

	// Use this for initialization
	void Start () {
		clicked = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape is ignored while the purchase overlay pauses the game.
		if(Input.GetKeyDown(KeyCode.Escape) && !Purchase.isPaused){
			StartCoroutine(Poistu());
		}
	
	
	}
	
	
	IEnumerator Poistu(){

		// The clicked flag stops repeated Escape presses from starting the disconnect a second
		// time.
		if(clicked)
			yield break;
		

		clicked = true;
		
		gameObject.SendMessage("DisConnectFromPlayService");
		
		// Waits one frame so the disconnect message is handled before the app quits.
		yield return null;
		
		Application.Quit();
		
	}

}
