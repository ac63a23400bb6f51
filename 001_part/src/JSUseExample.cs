/*
 * Draws a Connect button with immediate-mode GUI that sends a ConnectToPlayService message to this
 * object's components, and logs when PlayerConnectd or PlayerDisconected messages arrive.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class JSUseExample : MonoBehaviour {

	public JSUseExample() {
	}

	public virtual void  OnGUI() {

		if (GUI.Button(new Rect(10, 70, 200, 70), "Connect"))
		{
			gameObject.SendMessage("ConnectToPlayService");
		}
	}

	public virtual void  PlayerConnectd() {
		Debug.Log ("Player Connected Event received");
	}

	public virtual void  PlayerDisconected() {
		Debug.Log("Player Disconected Event received");
	}

	public virtual void Main() {
	}
}
