/*
 * Shows the localized "CURRENT CREDITS" label with the stored totalMoney. When it starts, it
 * clamps the stored total to 999999999 and refreshes the DataManager bank if one exists.
 */
using UnityEngine;

[System.Serializable]
public class currentCredits : MonoBehaviour {
	
	public TextMesh teksti;
	int maxMoney = 999999999;
	string prefix = "CURRENT CREDITS";
	
	public virtual void Start () {
		prefix = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][prefix];
		if (PlayerPrefs.GetInt("totalMoney") > maxMoney) {
			PlayerPrefs.SetInt("totalMoney", maxMoney);
			if (DataManager.Instance != null) DataManager.Instance.UpdateBank();
		}
	}
	
	//get money from playerprefs
	public virtual void Update () {
		// Re-read every frame so that purchases and GainMoney show up without a notification.
		teksti.text = prefix + ": " + PlayerPrefs.GetInt ("totalMoney");
	}

	public virtual void Main () {
	}
    
}
