/*
 * Sets the object's world y to y every frame and leaves x and z free.
 */
using System;
using UnityEngine;

[Serializable]
public class fixY:MonoBehaviour {
	 public float y;
	
	void Start () {
		
	}
	
	void Update () {
		Vector3 pos = transform.position;
		pos.y = y;
		transform.position = pos;

	}
}
