/*
 * Forwards a XmasHelper call or message to Score.XmasPresent with an argument of 1.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class xmasPresentHelper : MonoBehaviour {

	public xmasPresentHelper() {
	}

	public virtual void  XmasHelper() {
		Score.XmasPresent(1);
	}

	public virtual void Main() {
	}
}
