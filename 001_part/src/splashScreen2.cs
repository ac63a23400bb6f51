/*
 * Waits delay seconds after Start, 1.6 by default, then loads the scene named in whereTo with no
 * other setup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class splashScreen2 : MonoBehaviour {

	[SerializeField]
	public string whereTo= "title";
	[SerializeField]
	public float  delay= 1.6f;

	public splashScreen2() {
	}

	public virtual System.Collections.IEnumerator  Start () {
		yield return new WaitForSeconds(delay);
		MySceneLoader.LoadLevel(whereTo);
	}

	public virtual void Main() {
	}
}
