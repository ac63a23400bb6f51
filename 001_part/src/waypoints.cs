/*
 * Steps an index through the oh transforms, moving on once this object is within 0.15 units of the
 * current one and wrapping to 0 after the last. oh must not be empty.
 */
using System;
using UnityEngine;

[Serializable]
public class waypoints : MonoBehaviour
{
	public Transform[] oh;

	private int currentWaypoint;

	public waypoints()
	{
	}

	public virtual void Update()
	{
		float distance = Vector3.Distance(transform.position, oh[currentWaypoint].position);
		if (!(distance > 0.15f))
		{
			if (currentWaypoint < oh.Length - 1)
			{
				currentWaypoint++;
			}
			else
			{
				currentWaypoint = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
