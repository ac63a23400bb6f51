/*
 * Resets the shared static checkpoint and lap counters and Score's lap values when the scene
 * starts. It then colours every waypoint that has a Renderer red and the first one green.
 */
using System;
using UnityEngine;

[System.Serializable]
public class carouselCounterPlayer : MonoBehaviour
{

	public Transform[] waypoints;
	[System.NonSerialized]
	public static int currentCheckpoint = 0;
	[System.NonSerialized]
	public static int currentLap = -1;
	public int currentWaypoint;
	public int lap;
	float closeDist=8f;

	// Use this for initialization
	public virtual
	void Start ()
	{
			currentCheckpoint = 0;
			currentLap = -1;
			Score.lapTime=0;
			lap=0;
			Score.lapCount=0;

			// With no waypoints, the counters are still reset, but nothing is coloured.
			if (waypoints.Length < 1)
					return;

			foreach (Transform port in this.waypoints) {
					if (port.GetComponent<Renderer> ())
							port.GetComponent<Renderer> ().material.color = Color.red;
			}
			if (waypoints [0].GetComponent<Renderer> ())
					waypoints [0].GetComponent<Renderer> ().material.color = Color.green;
	}

	public virtual
	void Main ()
	{
	}
}
