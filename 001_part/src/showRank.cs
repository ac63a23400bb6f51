/*
 * Shows the world rank saved under the loaded level's _rank key, or N/A when that key was never
 * stored.
 */
using UnityEngine;

[System.Serializable]
public class showRank : MonoBehaviour
{	
	public TextMesh teksti;
	
	void Start()
	{
		if(!teksti)
			teksti = gameObject.GetComponent<TextMesh>();

		teksti.text = " ";
		string levelcode = MySceneLoader.loadedLevelName() + "_rank";

		if(PlayerPrefs.HasKey(levelcode))
			teksti.text = "WORLD RANK: " + PlayerPrefs.GetString(levelcode);
		else 
			teksti.text = "WORLD RANK: N/A";
	}
}
