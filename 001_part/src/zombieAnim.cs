/*
 * Sets the legacy animation and the NavMeshAgent speed each frame from speeding: 2 or more walks,
 * 1 jogs and 0 runs. Each gait crossfades its clip over 0.3 seconds and eases the agent speed
 * toward its target. Start first plays the resurrection clip on a higher layer.
 */
using System;
using UnityEngine;

[Serializable]
public class zombieAnim : MonoBehaviour
{
	public float walkSpeed;

	public float jogSpeed;

	public float runSpeed;

	public float walkAnimSpeed;

	public float jogAnimSpeed;

	public float runAnimSpeed;

	public string idleAnim;

	public string walkAnim;

	public string jogAnim;

	public string runAnim;

	public string resurrectAnim;

	public UnityEngine.AI.NavMeshAgent navmesh;

	public string zombieType;

	private int speeding;

	private Animation anim;

	public zombieAnim()
	{
		walkSpeed = 2f;
		jogSpeed = 4f;
		runSpeed = 6f;
		walkAnimSpeed = 1.5f;
		jogAnimSpeed = 1.5f;
		runAnimSpeed = 1.5f;
		idleAnim = "les_idle";
		walkAnim = "les_walk";
		jogAnim = "les_jog";
		runAnim = "les_run";
		resurrectAnim = "les_resurrection";
		zombieType = "walker";
	}

	public virtual void Start()
	{
		anim = GetComponent<Animation>();
		// A value of 3 selects the walk branch in ChangeSpeed.
		speeding = 3;
		if (!navmesh)
		{
			navmesh = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
		}
		anim.Stop();
		anim[walkAnim].speed = walkAnimSpeed;
		anim[jogAnim].speed = jogAnimSpeed;
		anim[runAnim].speed = runAnimSpeed;
		anim[resurrectAnim].speed = 0.75f;
		// Layer 1 keeps the resurrection clip above the layer 0 crossfades that Update starts.
		anim[resurrectAnim].layer = 1;
		anim.Play(resurrectAnim);
	}

	public virtual void Update()
	{
		ChangeSpeed();
	}

	public virtual void ChangeSpeed()
	{
		if (speeding >= 2)
		{
			anim.CrossFade(walkAnim, 0.3f);
			// Lerp by deltaTime closes a fraction of the gap each frame, for example from 0 toward
			// 2 at 0.02 seconds per frame the first step reaches 0.04.
			navmesh.speed = Mathf.Lerp(navmesh.speed, walkSpeed, Time.deltaTime);
			zombieType = "walker";
		}
		if (speeding == 1)
		{
			anim.CrossFade(jogAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, jogSpeed, Time.deltaTime);
			zombieType = "jogger";
		}
		if (speeding == 0)
		{
			anim.CrossFade(runAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, runSpeed, Time.deltaTime);
			zombieType = "runner";
		}
		// This check runs last, so reaching the stopping distance overrides the gait chosen above
		// in the same frame.
		if (!(navmesh.remainingDistance > navmesh.stoppingDistance))
		{
			anim.CrossFade(idleAnim, 0.3f);
			navmesh.speed = Mathf.Lerp(navmesh.speed, 0f, Time.deltaTime);
			zombieType = "stopper";
		}
	}

	public virtual void Main()
	{
	}
}
