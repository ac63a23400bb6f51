/*
 * Empty component: its Start, Update and Main methods do nothing.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class soomlaInit : MonoBehaviour {

	public soomlaInit() {
	}

	public virtual void  Start () {
	}

	public virtual void  Update () {
	}

	public virtual void Main() {
	}
}
