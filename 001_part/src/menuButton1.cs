/*
 * Menu button feedback. A click plays the optional sound and dims the text to translucent grey for
 * 0.1 s, then restores the colour stored in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuButton1 : MonoBehaviour {
	
	public bool forwardButton = true;
	
	public Color[] colors;
	public TextMesh thisText;
	
	public virtual void Start () {
		
		if (!thisText) thisText = gameObject.GetComponent<TextMesh>();
		
		colors = new Color[2];
		colors[0] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
		// Start has to run before any Click, because Click reads both colour slots.
		colors[1] = thisText.color;
		
	}

	public virtual IEnumerator Click () {

		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();

		thisText.color = colors[0];
		yield return new WaitForSeconds (0.1f);
		thisText.color = colors[1];

	}

    
    public virtual void Main() {
    }

}
