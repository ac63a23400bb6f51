/*
 * Draws a solid white sphere of radius units in the Scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class gizmo : MonoBehaviour {
	public int radius=4;
	
	void OnDrawGizmos () {
		Gizmos.color = Color.white;
		Gizmos.DrawSphere(transform.position,radius);
	}
}
