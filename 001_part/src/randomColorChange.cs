using UnityEngine;

/// <summary>
/// Every delay seconds from start, sets the material color to a random entry of colors; rendi falls
/// back to this object's Renderer when unset.
/// </summary>
public class randomColorChange : MonoBehaviour {
	
	public Renderer rendi;
	public Color[] colors;
	public float delay = 0.6f;
	
	void Start () {
		
		if (!rendi) { rendi = GetComponent<Renderer>(); }
		InvokeRepeating("ChangeColor", 0, delay);
	}
	
	void ChangeColor() {
		
		// Integer Random.Range excludes its upper bound, so the index stays below colors.Length.
		rendi.material.color = colors[Random.Range(0, colors.Length)];
		
	}
}
