/*
 * On SubMenuSelection, logs the default button's name and sends it Select if it exists and is
 * active in the hierarchy.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class subMenuNavi : MonoBehaviour {

	[SerializeField]
	public GameObject defaultButton;

	[NonSerialized]
	public static GameObject currentButton;

	public subMenuNavi() {
	}

	public virtual void  SubMenuSelection () {
		if (defaultButton) Debug.Log( "Selection on " + defaultButton.name );
		if (defaultButton && defaultButton.activeInHierarchy) defaultButton.SendMessage("Select");
	}

	public virtual void Main() {
	}
}
