/*
 * Shows the PlayerPrefs "Score" integer as a HI-SCORE label on this object's TextMesh.
 */
using System;
using UnityEngine;

[Serializable]
public class hiscore : MonoBehaviour
{
	public TextMesh teksti;

	public hiscore()
	{
	}

	public virtual void Start()
	{
		teksti = gameObject.GetComponent<TextMesh>();
		teksti.text = "HI-SCORE: " + PlayerPrefs.GetInt("Score");
	}
}
