/*
 * Shows localized credits as the bank read once in Start plus the live "MoneyCounter" pref each
 * frame, so a bank of 500 and counter 120 show 620.
 */
using UnityEngine;

public class BankAnim : MonoBehaviour {
	public TextMesh teksti;
	int pankki;

	string prefix = "CURRENT CREDITS";
	string kaannos = "CURRENT CREDITS";

	// Use this for initialization
	void Start () {
		pankki = PlayerPrefs.GetInt ("totalMoney");

		kaannos = ""+LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][prefix];
	
	}
	
	// Update is called once per frame
	void Update () {
		int val = PlayerPrefs.GetInt ("MoneyCounter");
		int printtaus = pankki + val;

		teksti.text = ""+kaannos+": "+printtaus.ToString ();
	
	}
}
