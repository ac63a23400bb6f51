/*
 * Keeps a NavMeshAgent heading for the Player. Starting 0.5 seconds after Start, it sets the
 * agent's destination to the player's position every tracingFrequency seconds.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class destination : MonoBehaviour
{
	public Transform player;
	public NavMeshAgent getGoal;
	public bool turnedOn;
	public float tracingFrequency = 1f;
	// Use this for initialization
	public virtual
	void Start ()
	{
			if (!getGoal)
					getGoal = GetComponent<NavMeshAgent>();

			if (!player)
					player = GameObject.FindWithTag ("Player").transform;

			InvokeRepeating ("TracePlayer", .5f, tracingFrequency);
	}


	public virtual
	void TracePlayer ()
	{
			// A lost player is looked up again, and the update is skipped while nothing is tagged
			// Player.
			if (!player) {
					if (GameObject.FindWithTag ("Player") == null)
							return;
					else
							player = GameObject.FindWithTag ("Player").transform;
			}

			if (!getGoal || !player)
					return;

			getGoal.destination = player.position;
	}	
	
	public virtual
	void Main ()
	{
	}
}
