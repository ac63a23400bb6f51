/*
 * Unlocks an achievement once the player has stayed inside this trigger for five seconds in a row;
 * leaving resets the timer. Unlock stores 1 under achievementID in PlayerPrefs. Nothing more
 * happens once done is set or the game is over.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class stayOnRails : MonoBehaviour {

	[SerializeField]
	public string achievementID = "RailroadTime";
	[SerializeField]
	public float timer;
	private bool done;

	public virtual void  Start () {
		done=false;
	}

	public virtual void  Update() {
		if (done ||Score.gameOver) return;
		if (timer >= 5f) Unlock();
	}

	public virtual void  OnTriggerStay(Collider other) {
		if (done ||Score.gameOver) return;
		if( other.gameObject.tag == "Player") timer+=Time.deltaTime;
	}

	public virtual void  OnTriggerExit(Collider other) {
		if (done || Score.gameOver) return;
		if( other.gameObject.tag == "Player") timer=0f;
	}

	public virtual void  Unlock () {
		done = true;
		PlayerPrefs.SetInt(achievementID,1);
		Debug.Log(	"Achievement: " + achievementID );
	}

	public virtual void Main() {
	}
}
