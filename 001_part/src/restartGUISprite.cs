using UnityEngine;

/// <summary>
/// Keeps the sprite hidden except while Score.restart or Score.manualRestart is set; during a
/// manual restart it shows frames[1] instead of frames[0].
/// </summary>
public class restartGUISprite : MonoBehaviour {
	
	public Sprite[] frames;
	private SpriteRenderer spriteRenderer;
	
	void Start() {
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		gameObject.GetComponent<Renderer>().enabled = false;
		// Both frame swaps need at least two frames; with only one, the sprite set in the editor
		// stays.
		if (frames.Length>1) { spriteRenderer.sprite = frames[0]; }
	}
	
	void Update () {
		
		if (Score.restart || Score.manualRestart) { gameObject.GetComponent<Renderer>().enabled = true; }
		else { gameObject.GetComponent<Renderer>().enabled = false; }
		
		if (Score.manualRestart) {
			if (frames.Length>1) { spriteRenderer.sprite = frames[1]; }
		}
		
	}
}
