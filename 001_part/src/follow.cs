using System;
using UnityEngine;

[Serializable]
public class follow : MonoBehaviour {
	public Quaternion initRot;

	void Start () {
		initRot = transform.localRotation;
	}

	/// <summary>
	/// Resets the local rotation every frame so turning of the parent never rotates this child.
	/// </summary>
	void Update () {
		transform.localRotation = initRot;
	}
}
