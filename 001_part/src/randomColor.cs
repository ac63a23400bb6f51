using UnityEngine;

/// <summary>
/// Picks a new random color, alpha included, every 0.6 seconds starting at once, and each frame
/// eases the material color toward it.
/// </summary>
public class randomColor : MonoBehaviour {
	
	public Color newColor;
	public float smooth = 2;
	
	public Renderer rendi;
	
	// Use this for initialization
	void Start () {
	
		rendi = GetComponent<Renderer>();
		InvokeRepeating("ChangeColor", 0, 0.6f);
		
	}
	
	void Update() {
	
		// With smooth 2 at 60 fps, each frame covers about a thirtieth of the remaining
		// difference.
		rendi.material.color = Color.Lerp(rendi.material.color, newColor, smooth * Time.deltaTime);
		
	}
	
	void ChangeColor() {
	
		newColor = new Color(Random.Range(0,1f),Random.Range(0,1f),Random.Range(0,1f),Random.Range(0,1f));

	}
}
