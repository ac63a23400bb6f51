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
		// Checkpoints are found by tag. If there are none, this component removes itself.
		this.seekWaypoints = UnityEngine.GameObject.FindGameObjectsWithTag("Checkpoint");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.seekWaypoints, null) || ((System.Array)seekWaypoints).Length < 1)
		{
			UnityEngine.Debug.Log("no waypoints set");
			UnityEngine.Object.Destroy(this);
			return;
		}
		this.waypoints = new UnityEngine.Transform[((System.Array)seekWaypoints).Length];
		{
			for (int i = 0; i < ((System.Array)seekWaypoints).Length; i++)
			{
				// The loop stops at the first tagged object without a checkpoint component,
				// leaving later slots empty.
				if (((UnityEngine.Object)(((checkpoint)(this.seekWaypoints[i].GetComponent(typeof(checkpoint)))))) == ((UnityEngine.Object)(null)))
					return;
				int num;
				num = ((int)(((UnityEngine.Object)(this.seekWaypoints[i].GetComponent(typeof(checkpoint)))) != null ? ((checkpoint)this.seekWaypoints[i].GetComponent(typeof(checkpoint))).porttinumero : 0));
				// Each checkpoint goes in the slot given by its porttinumero, so the numbers must
				// be unique and within 0..count-1.
				this.waypoints[num] = ((UnityEngine.Transform)(((UnityEngine.Transform)(this.seekWaypoints[i].transform))));
			}
		}
	}
	
	public virtual void Start()
	{
		currentCheckpoint = 0;
		// The statics are reset on every Start so a reloaded level begins at lap -1 and checkpoint
		// 0.
		currentLap = -1;
		Score.lapTime = 0;
		this.lap = 0;
		Score.lapCount = 0;
		UnityEngine.Transform i;
		{
			// All checkpoints are marked red, then the first one is marked green as the next
			// target.
			UnityEngine.Transform[] points = ((UnityEngine.Transform[])(this.waypoints));
			for (int index = 0; index < ((System.Array)points).Length; ++index)
			{
				i = ((UnityEngine.Transform)(points[index]));
				((UnityEngine.Renderer)(((UnityEngine.Renderer)(i.GetComponent(typeof(UnityEngine.Renderer)))))).material.color = UnityEngine.Color.red;
			}
		}
		((UnityEngine.Renderer)(((UnityEngine.Renderer)(this.waypoints[0].GetComponent(typeof(UnityEngine.Renderer)))))).material.color = UnityEngine.Color.green;
	}
	
	public virtual void Main()
	{
	}
}
