/*
 * Builds levelcode from the loaded level name plus "_time" and calls Post when the stored Posted
 * value is below 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class checkIfScoreSent : MonoBehaviour
{
	private string levelcode;
	// Use this for initialization
	public virtual
	void Start ()
	{
			levelcode = MySceneLoader.loadedLevelName () + "_time";

			if (PlayerPrefs.HasKey ("Posted") && PlayerPrefs.GetInt ("Posted") < 1) {
					Post ();
			}
	}

	public virtual
	void Post ()
	{
	}

	public virtual
	void Main ()
	{
	}
}
