/*
 * Keeps a text mesh showing the saved "RecordName", creating the key with an empty value if it
 * does not exist.
 */
using UnityEngine;
[System.Serializable]
public class myNameIs : MonoBehaviour {
	public TextMesh teksti;
	public virtual void Start(){
		if(!teksti) teksti = gameObject.GetComponent<TextMesh>();
		if(!PlayerPrefs.HasKey("RecordName"))
			PlayerPrefs.SetString("RecordName",string.Empty);
	}
	public virtual void Update(){
		if(!PlayerPrefs.HasKey("RecordName")) return;
		// Read every frame, so a name saved elsewhere shows at once.
		teksti.text = PlayerPrefs.GetString("RecordName") + string.Empty;
	}
}
