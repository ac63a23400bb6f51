/*
 * Holds the object at the target position, offset by zOffset along the direction the target is
 * moving. It updates in LateUpdate or, after UseFixed(true), in FixedUpdate. Score.gameOver stops
 * it, and Score.blocked keeps the last goal position.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class follower : MonoBehaviour {
	public Transform target;
	public float xOffset;
	public float height;
	public float zOffset;

	private Vector3 targetPrevPos;
	public bool smooth;
	
	public float smoothSpeed=3.5f;
	private float origSpeed;

	private Vector3 dir;
	private Vector3 wantedPos;
	
	public bool useFixedUpdate=false;
	
	IEnumerator Start () {
		// Waiting one frame means Score.target is read only after objects present in the first
		// frame have run Start.
		yield return null;
		if (!target) target=Score.target;
		origSpeed = smoothSpeed;
		if (target != null) {
			// The first offset uses the target's facing, because there is no earlier position yet
			// to give a direction of travel.
			dir = target.forward;
			dir.Normalize ();
			wantedPos = target.position + (dir * zOffset);
			transform.position = wantedPos;
		} else {
			// Polls Score.target every 0.3 s; polling goes on after a target is found, but
			// FindTarget then returns at once.
			InvokeRepeating ("FindTarget", 0f, 0.3f);
		}
		// Starting the follower also clears Score.gameOver.
		Score.gameOver=false;
	}
	
	public void FindTarget () {
		if (target != null) return;
		target=Score.target;
	}
	
	public void UseFixed (bool use) {
		useFixedUpdate = use;
	}
	
	void LateUpdate () {
		if (useFixedUpdate) return;
		if (!target) {
			Debug.Log ("target missing");
			if (GameObject.FindWithTag("Player") == null) return;
			target = GameObject.FindWithTag("Player").transform;
		}
		if (Score.gameOver) return;
 		// On the first update targetPrevPos is still the origin. If the target has not moved, the
 		// normalized vector is zero and wantedPos sits on the target.
 		dir = target.position - targetPrevPos;
		dir.Normalize ();
		if (!Score.blocked) wantedPos = target.position + (dir * zOffset);
		if (!smooth) transform.position = wantedPos;
		else transform.position = Vector3.Lerp (transform.position, wantedPos, Time.deltaTime*smoothSpeed);
		targetPrevPos = target.position;
	}
	
	 void FixedUpdate () 
	 {
	 	if (!useFixedUpdate) return;
		if (!target) {
			Debug.Log ("target missing");
			if (GameObject.FindWithTag("Player") == null) return;
			target = GameObject.FindWithTag("Player").transform;
		}
		if (Score.gameOver) return;
 		dir = target.position - targetPrevPos;
		dir.Normalize ();
		if (!Score.blocked) wantedPos = target.position + (dir * zOffset);
		if (!smooth) transform.position = wantedPos;
		else transform.position = Vector3.Lerp (transform.position, wantedPos, Time.deltaTime*smoothSpeed);
		targetPrevPos = target.position;
	 }
	 
}
