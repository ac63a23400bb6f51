/*
 * On Awake it collects every object tagged "Checkpoint" and stores each transform in waypoints at
 * the index given by its checkpoint component's porttinumero. Start then resets the lap state in
 * Score and the static fields. It colors every checkpoint red except slot 0, which turns green.
 */
using System;

[Serializable]
public class lapCounterPlayer : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform[] waypoints;
	
	public UnityEngine.GameObject[] seekWaypoints;
	
	public int currentWaypoint;
	
	public int lap;
	
	private float closeDist;
	
	[NonSerialized]
	public static int currentCheckpoint;
	
	[NonSerialized]
	public static int currentLap = -1;
	
	public lapCounterPlayer()
	{
		closeDist = 8f;
	}
	
	public virtual void Awake()
	{
		this.seekWaypoints = UnityEngine.GameObject.FindGameObjectsWithTag("Checkpoint");
		// With no checkpoints the component destroys itself, and Start does not run.
		if (this.seekWaypoints == null || seekWaypoints.Length < 1)
		{
			UnityEngine.Debug.Log("no waypoints set");
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.waypoints = new UnityEngine.Transform[seekWaypoints.Length];
		{
			for (int i = 0; i < seekWaypoints.Length; i++)
			{
				if (this.seekWaypoints[i].GetComponent<checkpoint>() == null)
					return;
				int slot;
				slot = this.seekWaypoints[i].GetComponent<checkpoint>() != null ? this.seekWaypoints[i].GetComponent<checkpoint>().porttinumero : 0;
				// The porttinumero values must be distinct and lie in 0 to the checkpoint count
				// minus 1. A slot left empty is null when Start reads its renderer.
				this.waypoints[slot] = this.seekWaypoints[i].transform;
			}
		}
	}
	
	public virtual void Start()
	{
		currentCheckpoint = 0;
		// currentLap is set back to -1, the same value as its static initializer.
		currentLap = -1;
		Score.lapTime = 0;
		this.lap = 0;
		Score.lapCount = 0;
		UnityEngine.Transform point;
		{
			UnityEngine.Transform[] points = this.waypoints;
			for (int index = 0; index < points.Length; ++index)
			{
				point = points[index];
				point.GetComponent<UnityEngine.Renderer>().material.color = UnityEngine.Color.red;
			}
		}
		this.waypoints[0].GetComponent<UnityEngine.Renderer>().material.color = UnityEngine.Color.green;
	}
	
	public virtual void Main()
	{
	}
}
