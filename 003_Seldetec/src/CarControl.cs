/*
 * Each physics step turns the driver's accel, tmpSteer and brake into torques and steer angles,
 * giving the same values to both wheels of every axle, and refreshes localVelocity, velMag and
 * groundedWheels for the driver script to read.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Wheel-driven car worked by a driver script (NPC) through accel, tmpSteer and brake. Each axle
/// steers and drives as its AxleInfo says. Braking at a standstill or rolling back reverses.
/// </summary>
public class CarControl : MonoBehaviour {
    public List<AxleInfo> axleInfos = new List<AxleInfo>();
    public float maxMotorTorque = 1700f;
    public float maxBrakeTorque = 3000f;
    public float maxSteeringAngle = 35f;
    [Tooltip("How fast the front wheels turn toward tmpSteer")]
    public float turnSpeed = 5f;
    [Tooltip("How fast the driver opens the throttle")]
    public float acceleration = 1f;
    public float accel;
    public float tmpSteer;
    public float brake;
    public int groundedWheels;
    public Vector3 localVelocity;
    public float velMag;
    public Rigidbody rb;
    private float steer;

    private void Awake() {
        if (!rb) {
            rb = GetComponent<Rigidbody>();
        }
    }

    private void FixedUpdate() {
        localVelocity = transform.InverseTransformDirection(rb.velocity);
        velMag = rb.velocity.magnitude;
        // Eases toward tmpSteer instead of jumping: at a 0.02 s step and turnSpeed 5, steer closes
        // 10% of the remaining gap each step.
        steer = Mathf.Lerp(steer, tmpSteer, Time.fixedDeltaTime * turnSpeed);

        float motor = maxMotorTorque * accel;
        float brakeTorque = maxBrakeTorque * brake;
        // Under 1 m/s forward, or rolling backward, brake input becomes reverse drive with no
        // brake torque: brake 0.5 gives a motor torque of -850.
        if (brake > 0f && localVelocity.z < 1f) {
            motor = -maxMotorTorque * brake;
            brakeTorque = 0f;
        }

        // Counted afresh every step, up to two for each axle, from whether each wheel touches
        // ground.
        groundedWheels = 0;
        WheelHit hit;
        foreach (AxleInfo axleInfo in axleInfos) {
            if (axleInfo.steering) {
                axleInfo.leftWheel.steerAngle = maxSteeringAngle * steer;
                axleInfo.rightWheel.steerAngle = maxSteeringAngle * steer;
            }
            if (axleInfo.motorized) {
                axleInfo.leftWheel.motorTorque = motor;
                axleInfo.rightWheel.motorTorque = motor;
            }
            // Brake torque goes to every axle, driven or not.
            axleInfo.leftWheel.brakeTorque = brakeTorque;
            axleInfo.rightWheel.brakeTorque = brakeTorque;
            if (axleInfo.leftWheel.GetGroundHit(out hit)) {
                groundedWheels++;
            }
            if (axleInfo.rightWheel.GetGroundHit(out hit)) {
                groundedWheels++;
            }
        }
    }
}
