using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class hiscore : MonoBehaviour
{
	public TextMesh teksti;

	public hiscore()
	{
	}

	public virtual void Start()
	{
		teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		// The key "Score" is read with a default of 0 when no score has been saved yet.
		teksti.text = (string)RuntimeServices.op_Addition(new string("HI-SCORE: ".ToCharArray()), PlayerPrefs.GetInt(new string("Score".ToCharArray())));
	}
}
