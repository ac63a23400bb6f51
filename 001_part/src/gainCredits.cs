/*
 * While Score.restart and Score.gameStarted both hold, counts laske up to the saved plusMoney and
 * shows "+N CREDITS". It copies the count to MoneyCounter and adds alphaFade once at the end.
 */
using System;
using UnityEngine;

[Serializable]
public class gainCredits : MonoBehaviour {
	public TextMesh teksti;
	
	public int laske;
	
	public AudioSource myAudio;
	
	private bool lisatty=false;
	
	void Start() {
		teksti = GetComponent<TextMesh>();
		myAudio = gameObject.GetComponent<AudioSource>();
		teksti.text =" ";
	}
	
	void Update () {
		if (!Score.restart || !Score.gameStarted) return;
		if (PlayerPrefs.GetInt("plusMoney")<1) teksti.text = " ";
		else {
			
			if (laske < PlayerPrefs.GetInt("plusMoney")) {
				// Each step is at least 1. For example, plusMoney 100 gives steps of 3, and laske
				// reaches 102 for one frame before the else sets it back to 100.
				laske += Mathf.Max(1, PlayerPrefs.GetInt("plusMoney")/28);
				if (myAudio) myAudio.Play ();
			} else {
				laske = PlayerPrefs.GetInt("plusMoney");
				if (!lisatty) {
					gameObject.AddComponent<alphaFade>();
					lisatty= true;
				}
			}
			PlayerPrefs.SetInt("MoneyCounter",laske);
		
			teksti.text = "+"+laske+" CREDITS";
		}
	}
}
