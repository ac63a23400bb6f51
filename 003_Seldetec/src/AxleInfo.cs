/*
 * Serializable pair of wheel colliders with flags for steering and drive power.
 */
using UnityEngine;
[System.Serializable]
public class AxleInfo {
    public WheelCollider leftWheel;
    public WheelCollider rightWheel;
    public bool steering;
    public bool motorized;
}
