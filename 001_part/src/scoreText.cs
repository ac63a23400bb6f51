using UnityEngine;

/// <summary>
/// Writes Score.score into the TextMesh each frame, holding the last shown value while
/// core.isPaused if disableIfPaused is set.
/// </summary>
public class scoreText : MonoBehaviour {
	
	public TextMesh tm;
	
	public bool disableIfPaused;
	
	// Use this for initialization
	void Start () {
		
		tm = gameObject.GetComponent<TextMesh>();
		
	}
	
	void Update() {
		
		if (disableIfPaused && core.isPaused) return;
		
		tm.text = ""+Score.score;
	}
}
