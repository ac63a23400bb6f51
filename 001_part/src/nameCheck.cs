/*
 * Makes sure a "RecordName" exists before other scripts read it: it copies "PlayerName" if
 * present, or else stores a placeholder.
 */
using UnityEngine;
[System.Serializable]
public class nameCheck : MonoBehaviour {
	public virtual void Awake(){
		if(!PlayerPrefs.HasKey("RecordName")){
			if(PlayerPrefs.HasKey("PlayerName")){
				PlayerPrefs.SetString("RecordName",PlayerPrefs.GetString("PlayerName"));
			}
			else{
				PlayerPrefs.SetString("RecordName","Player name");
			}
		}
		// Writes the preferences to disk straight away.
		PlayerPrefs.Save();
	}
}
