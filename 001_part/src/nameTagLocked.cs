/*
 * Each frame shows the currently selected item's name if a "Purchased" key exists for it, and a
 * blank space otherwise.
 */
using UnityEngine;
[System.Serializable]
public class nameTagLocked : MonoBehaviour {
	public TextMesh teksti;
	public virtual void Start(){
		if(!teksti)teksti = gameObject.GetComponent<TextMesh>();
	}
	public virtual void Update(){
		var valittu = string.Empty;
		// GetString returns an empty string when no selection is saved, so the check then looks up
		// the key "Purchased" alone.
		valittu = PlayerPrefs.GetString("CurrentSelection");
		if(PlayerPrefs.HasKey(valittu + "Purchased")){
			teksti.text = " ";
			teksti.text = valittu;
		}
		else{
			teksti.text = " ";
		}
	}
}
