/*
 * Turns mouse and Horizontal-axis input into steering flags held in static fields, so every
 * instance shares one left, right and steer state that other code can read without a reference.
 * Update skips input while more than one touch is down, which leaves the last values in place.
 */
using System;
using UnityEngine;

[Serializable]
public class getButtons_carControl : MonoBehaviour
{
    [NonSerialized]
    public static bool left;
    [NonSerialized]
    public static bool right;
    [NonSerialized]
    public static float steerSpeed = 1;
    [NonSerialized]
    public static float steer;

    public Camera cam;
    /// <summary>
    /// Dead zone for the Horizontal axis: values within ±0.08 count as no steering.
    /// </summary>
    private float treshold = 0.08f;

    private float timer;
    private bool timerDone;

    public static void SetSteering(float steering, string kuka)
    {
        steerSpeed = steering;
    }

    public virtual void Start()
    {
        if (!this.cam)
            this.cam = this.gameObject.GetComponent<Camera>();
    }

    public virtual void Update()
    {
        if (this.timer > 0)
            this.timer -= Time.deltaTime;

        if (this.timer <= 0)
            this.timerDone = true;
        else
            this.timerDone = false;

        if (Input.touchCount > 1)
            return;

        this.Hiiri();
    }

    public virtual void Hiiri()
    {
        // A held left mouse button overrides the axis. The side of the screen's integer half-width
        // sets the direction, and a cursor exactly on that line gives zero.
        if (Input.GetMouseButton(0))
            if (Input.mousePosition.x > Screen.width / 2)
                this.Right();
            else if (Input.mousePosition.x < Screen.width / 2)
                this.Left();
            else
                this.Zero();
        else if (Input.GetAxis("Horizontal") > this.treshold)
            this.Right();
        else if (Input.GetAxis("Horizontal") < -this.treshold)
            this.Left();
        else
            this.Zero();
    }

    public virtual void Muu()
    {
        if (Input.GetAxis("Horizontal") > this.treshold || Input.GetButton("joystick button 9") || Input.GetButton("joystick button 11"))
            this.Right();
        else if (Input.GetAxis("Horizontal") < -this.treshold || Input.GetButton("joystick button 8") || Input.GetButton("joystick button 10"))
            this.Left();
        else
            this.Zero();
    }

    /// <summary>
    /// Left, Right and Zero keep the two flags exclusive and set steer to -1, 1 or 0.
    /// </summary>
    public virtual void Left()
    {
        left = true;
        right = false;
        steer = -1;
    }

    public virtual void Right()
    {
        right = true;
        left = false;
        steer = 1;
    }

    public virtual void Zero()
    {
        left = false;
        right = false;
        steer = 0;
    }
}
