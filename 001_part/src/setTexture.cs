/*
 * Sets the main texture of this object's material at scene start from the loaded level name, and a
 * saved Pakocalypse flag takes precedence over the level. Levels map to fixed slots in chain
 * order, aftermath reuses slot 4, and any unlisted name falls back to slot 0. Reading the
 * renderer's material gives this renderer its own copy, so objects sharing the material keep their
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class setTexture : MonoBehaviour
{
	/// <summary>
	/// Order matters: slot i belongs to the i-th level in the chain of checks in Start.
	/// </summary>
	public Texture[] textures;

	void Start ()
	{
		// Only an empty array is skipped; every branch indexes directly, so forest needs all
		// eighteen entries (index 17).
		if(textures.Length < 1)
			return;

		// Any positive saved value skips the level lookup and uses slot 4.
		if(PlayerPrefs.GetInt("Pakocalypse") > 0)
		{
			GetComponent<Renderer>().material.mainTexture = textures[4];
			// Removes only this component, not the game object, so the texture set above stays.
			Destroy(this);
		}
		else if(MySceneLoader.loadedLevelName() == "mall")
			GetComponent<Renderer>().material.mainTexture = textures[0];
		else if(MySceneLoader.loadedLevelName() == "suburbia")
			GetComponent<Renderer>().material.mainTexture = textures[1];
		else if(MySceneLoader.loadedLevelName() == "cemetery")
			GetComponent<Renderer>().material.mainTexture = textures[2];
		else if(MySceneLoader.loadedLevelName() == "highway")
			GetComponent<Renderer>().material.mainTexture = textures[3];
		else if(MySceneLoader.loadedLevelName() == "square")
			GetComponent<Renderer>().material.mainTexture = textures[4];
		else if(MySceneLoader.loadedLevelName() == "oldtown")
			GetComponent<Renderer>().material.mainTexture = textures[5];
		else if(MySceneLoader.loadedLevelName() == "desert")
			GetComponent<Renderer>().material.mainTexture = textures[6];
		else if(MySceneLoader.loadedLevelName() == "arena")
			GetComponent<Renderer>().material.mainTexture = textures[7];
		else if(MySceneLoader.loadedLevelName() == "airport")
			GetComponent<Renderer>().material.mainTexture = textures[8];
		else if(MySceneLoader.loadedLevelName() == "beach")
			GetComponent<Renderer>().material.mainTexture = textures[9];
		else if(MySceneLoader.loadedLevelName() == "hockey")
			GetComponent<Renderer>().material.mainTexture = textures[10];
		else if(MySceneLoader.loadedLevelName() == "finland")
			GetComponent<Renderer>().material.mainTexture = textures[11];
		else if(MySceneLoader.loadedLevelName() == "trailerpark")
			GetComponent<Renderer>().material.mainTexture = textures[12];
		else if(MySceneLoader.loadedLevelName() == "launchsite")
			GetComponent<Renderer>().material.mainTexture = textures[13];
		else if(MySceneLoader.loadedLevelName() == "moon")
			GetComponent<Renderer>().material.mainTexture = textures[14];
		else if(MySceneLoader.loadedLevelName() == "rallycross")
			GetComponent<Renderer>().material.mainTexture = textures[15];
		else if(MySceneLoader.loadedLevelName() == "lakeside")
			GetComponent<Renderer>().material.mainTexture = textures[16];
		else if(MySceneLoader.loadedLevelName() == "forest")
			GetComponent<Renderer>().material.mainTexture = textures[17];
		else if(MySceneLoader.loadedLevelName() == "aftermath")
			GetComponent<Renderer>().material.mainTexture = textures[4];
		else
			GetComponent<Renderer>().material.mainTexture = textures[0];
	}
}
