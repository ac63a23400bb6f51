/*
 * Each frame applies maxTorque to all four wheel colliders and steers the two front wheels by
 * turnSpeed times the Horizontal input axis, so full input at the default turnSpeed of 15 gives 15
 * degrees. Start shifts the Rigidbody's centre of mass once.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class simpleWheels : MonoBehaviour {

	[SerializeField]
	public WheelCollider wheelFL;
	[SerializeField]
	public WheelCollider wheelFR;
	[SerializeField]
	public WheelCollider wheelBL;
	[SerializeField]
	public WheelCollider wheelBR;
	[SerializeField]
	public float highestSpeed= 50;
	[SerializeField]
	public float lowSpeedSteerAngle= 10;
	[SerializeField]
	public float highSpeedSteerAngle= 1;
	[SerializeField]
	public float decelerationSpeed= 10;
	[SerializeField]
	public float  maxTorque= 50;
	[SerializeField]
	public float  turnSpeed = 15;

	public simpleWheels() {
	}

	public virtual void Start ()  {
		// centerOfMass is in the body's local space, so this moves it 1.5 units down and 1 unit
		// forward from the computed position.
		GetComponent<Rigidbody>().centerOfMass = GetComponent<Rigidbody>().centerOfMass + new Vector3 (0f, -1.5f, +1f);
	}

	public virtual void Update ()  {
		wheelBR.motorTorque = maxTorque;
		wheelBL.motorTorque = maxTorque;
		wheelFR.motorTorque = maxTorque;
		wheelFL.motorTorque = maxTorque;
		float speedFactor = GetComponent<Rigidbody>().velocity.magnitude / highestSpeed;
		float resultAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle, speedFactor);
		resultAngle = Input.GetAxis("Horizontal");
		wheelFL.steerAngle = turnSpeed * resultAngle;
		wheelFR.steerAngle = turnSpeed * resultAngle;
	}

	public virtual void Main() {
	}
}
