/*
 * Shows the CurrentSelection car name in upper case, read again every frame.
 */
using UnityEngine;

[System.Serializable]
public class nameTag : MonoBehaviour {

	public TextMesh teksti;
	public string currentSelection;
	
	public virtual void Update () {
		currentSelection = PlayerPrefs.GetString("CurrentSelection");
		teksti.text = "" + currentSelection.ToUpper();
	}
    
    public virtual void Main() {
    }

}
