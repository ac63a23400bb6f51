/*
 * Applies the saved SFXVolume preference to all audio at start.
 */
using System;
using UnityEngine;

[Serializable]
public class volume : MonoBehaviour
{
	public volume()
	{
	}

	public virtual void Start()
	{
		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
	}

	public virtual void Main()
	{
	}
}
