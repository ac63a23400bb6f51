/*
 * Sets this object's renderer material by loaded level name at scene start; unlisted levels get
 * the first material.
 */
using UnityEngine;

[System.Serializable]
public class setMaterial : MonoBehaviour
{
	public Material[] materials;

	void Start ()
	{
		// An empty array skips everything, but square reads index 4, so it needs at least five
		// entries.
		if(materials.Length < 1)
			return;

		if(MySceneLoader.loadedLevelName() == "mall")
			GetComponent<Renderer>().material = materials[0];
		else if(MySceneLoader.loadedLevelName() == "suburbia")
			GetComponent<Renderer>().material = materials[1];
		else if(MySceneLoader.loadedLevelName() == "cemetery")
			GetComponent<Renderer>().material = materials[2];
		else if(MySceneLoader.loadedLevelName() == "highway")
			GetComponent<Renderer>().material = materials[3];
		else if(MySceneLoader.loadedLevelName() == "square")
			GetComponent<Renderer>().material = materials[4];
		else
			GetComponent<Renderer>().material = materials[0];
	}
}
