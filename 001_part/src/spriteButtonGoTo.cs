/*
 * On Click, restores a time scale of 1 and plays an optional sound. After 0.1 seconds it switches
 * to its second frame, then loads whereTo on the next frame. Frames are swapped only when at least
 * two sprites are given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spriteButtonGoTo : MonoBehaviour {

	[SerializeField]
	public string whereTo= "game";
	[SerializeField]
	public Sprite[] frames;

	private SpriteRenderer spriteRenderer;

	public spriteButtonGoTo() {
	}

	public virtual void  Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		if ( frames.Length > 1 )spriteRenderer.sprite = frames[0];
	}

	public virtual System.Collections.IEnumerator  Click () {
		Time.timeScale = 1;
		if (GetComponent<AudioSource>())  GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.1f);
		if ( frames.Length > 1 )spriteRenderer.sprite = frames[1];
		yield return null;
		MySceneLoader.LoadLevel(whereTo);
	}

	public virtual void Main() {
	}
}
