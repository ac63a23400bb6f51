/*
 * Shows a localized "UNLOCKED: x/y" line, built from DataManager's unlocked and total product
 * counts and refreshed every frame.
 */
using UnityEngine;

public class UnlockCount : MonoBehaviour {

	public TextMesh teksti;
	int maxUnlocks = 2;

	public string prefix = "UNLOCKED";
	string kaannos = "UNLOCKED";
	
	// Use this for initialization
	void Awake () {
		teksti.text = "";
	}

	void Start () {
		kaannos = ""+LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][prefix];
	}
	
	// Update is called once per frame
	void Update () {

		// The text stays blank from Awake until DataManager exists.
		if (DataManager.Instance == null) {return;}
		
		teksti.text = kaannos+": "+DataManager.Instance.unlockedCount()+"/"+DataManager.Instance.productCount();
	}
}
