/*
 * On Start, stores firstLevel both as Score.currentStage and as the CurrentSelection PlayerPrefs
 * string.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class startNewGame : MonoBehaviour {

	[SerializeField]
	public string firstLevel = "mall";

	public startNewGame() {
	}

	public virtual void  Start () {
		Score.currentStage=firstLevel;
		PlayerPrefs.SetString("CurrentSelection", firstLevel);
	}

	public virtual void Main() {
	}
}
