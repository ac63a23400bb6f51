using UnityEngine;

/// <summary>
/// At start, applies the paint index saved in PlayerPrefs under the upper-cased carType as the main
/// texture of each target's renderer. If no targets are set, it searches child renderers for an
/// object named "kori" and stops when none is found.
/// </summary>
public class setCarTexture : MonoBehaviour {
	
	public Texture[] automaalit;
	
	public GameObject[] maalattavakohde;
	public string carType = "Starlet";
	
	// Use this for initialization
	void Start () {
		
		carType = carType.ToUpper();
		
		if (maalattavakohde.Length < 1 || maalattavakohde[0] == null) { 
		
			maalattavakohde = new GameObject[1];
			
			var childit = GetComponentsInChildren( typeof(Renderer) );
			foreach(Renderer child in childit) {	
	  			// If several children are named "kori", the last one found is used.
	  			if (child.gameObject.name == "kori") { maalattavakohde[0] = child.gameObject; }
			}
			
			if (maalattavakohde[0] == null) return;
			
		}
		
		// A saved 0 leaves textures unchanged. Any other index is used only if automaalit has at
		// least that many plus one entries; for example, a saved 2 needs 3 textures.
		if (PlayerPrefs.GetInt(carType) != 0) {
			
			if (automaalit.Length >= PlayerPrefs.GetInt(carType)+1) {
			
			for (int j=0; j<maalattavakohde.Length; j++) {
			
				maalattavakohde[j].GetComponent<Renderer>().material.mainTexture = automaalit[PlayerPrefs.GetInt(carType)];
			}
		}
	}
}
}
