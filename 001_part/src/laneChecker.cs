/*
 * Steps the object's x position through the lanes array in order, once every delay seconds,
 * wrapping to the first entry after the last.
 */
using System;

[Serializable]
public class laneChecker : UnityEngine.MonoBehaviour
{
	public bool x;
	
	public bool y;
	
	public bool z;
	
	public float[] lanes;
	
	public float delay;
	
	private int i;
	
	public laneChecker()
	{
		delay = 0.7f;
	}
	
	public virtual void Start()
	{
		// The first move comes after delay seconds, then one follows every delay seconds, 0.7 by
		// default.
		this.InvokeRepeating("ChangeLane", delay, delay);
	}
	
	public virtual void ChangeLane()
	{
		float teeLane = this.lanes[i];
		UnityEngine.Vector3 pos = transform.position;
		pos.x = teeLane;
		transform.position = pos;
		i++;
		// For example, with three lanes, i goes 0, 1, 2, 0.
		if (i >= lanes.Length)
			i = 0;
	}
	
	public virtual void Main()
	{
	}
}
