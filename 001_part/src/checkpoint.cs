/*
 * A trigger gate in a lap circuit. When the Player enters, it acts only if it is the waypoint at
 * lapCounterPlayer.currentCheckpoint, so gates hit out of order are ignored. It then advances or
 * wraps that shared index, recolours the gates and plays audio. Passing gate 0 increments
 * currentLap, and after the first lap it records the lap time and updates the best and slowest
 * times in PlayerPrefs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class checkpoint : MonoBehaviour
{
	public Transform playerTransform;
	public int porttinumero;
	public lapTimeTextStatic lapText;
	public float currentLapTime;
	
	
	public virtual
	void Start ()
	{
			if (playerTransform == null)
					playerTransform = GameObject.FindWithTag ("Player").transform;
	}

	public virtual
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") { 
			ActivateUusKoodi ();//uusi systeemi
		} 
		
		
	}
	
	public virtual
	void ActivateUusKoodi ()
	{
	
		if (playerTransform.GetComponent<lapCounterPlayer> () == null)
			return;
				
		if (this.transform == playerTransform.GetComponent<lapCounterPlayer> ().waypoints [lapCounterPlayer.currentCheckpoint].transform) {
			// With 4 waypoints the index goes 0, 1, 2, 3; at 3 the test 3 + 1 < 4 fails and the
			// index wraps to 0, so the lap is counted when gate 0 is hit next.
			if (lapCounterPlayer.currentCheckpoint + 1 < playerTransform.GetComponent<lapCounterPlayer> ().waypoints.Length) {
				if (lapCounterPlayer.currentCheckpoint == 0) {
								
					lapCounterPlayer.currentLap++;
								
					// currentLap starts at -1, so the first pass of gate 0 only raises it to 0 and
					// records no time.
					if (lapCounterPlayer.currentLap > 0) {
						Score.Lap (1);
						currentLapTime = Score.lapTime;
						lapText.FormatTime (currentLapTime);
						if (!PlayerPrefs.HasKey ("SlowestLap"))	
							PlayerPrefs.SetFloat ("SlowestLap", currentLapTime);
						if (!PlayerPrefs.HasKey ("lap_time")) 
							PlayerPrefs.SetFloat ("lap_time", currentLapTime);
						if (currentLapTime < PlayerPrefs.GetFloat ("lap_time")) //lap that is faster than previous
									PlayerPrefs.SetFloat ("lap_time", currentLapTime);//this is yours	
						if (currentLapTime > PlayerPrefs.GetFloat ("SlowestLap")) //slower
									PlayerPrefs.SetFloat ("SlowestLap", currentLapTime);//so it becomes new slowest lap time
						// The timer is zeroed only after this lap's time has been stored.
						Score.lapTime = 0;
								}
						}
				lapCounterPlayer.currentCheckpoint++;
			} else {
				lapCounterPlayer.currentCheckpoint = 0;
			}
			Colors();
			// play audio
			if (GetComponent<AudioSource> ())
				GetComponent<AudioSource> ().Play ();
		}
	}


	public virtual
	void Colors ()
	{
			foreach (Transform port in playerTransform.GetComponent<lapCounterPlayer>().waypoints) {
					port.GetComponent<Renderer> ().material.color = Color.red;
			}
			// Needs a Renderer on every waypoint; the gate now due turns green.
			playerTransform.GetComponent<lapCounterPlayer> ().waypoints [lapCounterPlayer.currentCheckpoint].GetComponent<Renderer> ().material.color = Color.green;
	}

	public virtual
	void Main ()
	{
	}
}
