/*
 * Places the camera distance behind the target, eases its yaw and height toward the target's each
 * frame, then aims it at a point heightOffset above the target.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float heightOffset = 0.0f;

    public virtual void Start ()
    {
        // Without an assigned target, falls back to the object tagged Player.
        if (!target)
            target = GameObject.FindWithTag("Player").transform;
    }

    public virtual void LateUpdate ()
    {

        if (!target)
            return;

        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + this.height;

        var currentRotationAngle = this.transform.eulerAngles.y;
        var currentHeight = this.transform.position.y;

        // Damping times deltaTime is the share of the gap closed each frame, so rotationDamping 3
        // at 0.02 s closes 6%.
        currentRotationAngle = Mathf.LerpAngle (
            currentRotationAngle,
            wantedRotationAngle,
            this.rotationDamping * Time.deltaTime);

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);

        var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
        // Horizontal placement follows the eased yaw, then only y is swapped for the lagging
        // height.
        this.transform.position = target.position;
        this.transform.position -= currentRotation * Vector3.forward * this.distance;
        var position = this.transform.position;
        position.y = currentHeight;
        this.transform.position = position;

        var target_position = target.position + Vector3.up * this.heightOffset;
        this.transform.LookAt (target_position);
    }
}
