/*
 * Rocks this object around its forward axis between +angle and -angle, following a sine wave at
 * the given speed.
 */
using UnityEngine;

public class heilunta : MonoBehaviour
{
    float timer = 0.0f;
    public float speed = 2;
    public Quaternion qStart;
    public Quaternion qEnd;
    float angle = 0;
    float period = 0;

    // Use this for initialization
    public void Start()
    {
        
        qStart = Quaternion.AngleAxis(angle, Vector3.forward);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
    }

    // Update is called once per frame
    public void Update()
    {
        // angle drops by one per second and is clamped at 0, so any swing decays until it stops.
        angle -= Time.deltaTime;
        if (angle < 0) angle = 0;
        qStart = Quaternion.AngleAxis(angle, Vector3.forward);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);

        // (sin+1)/2 maps the sine into 0..1: at sin=1 the rotation equals qEnd, and at sin=-1 it
        // equals qStart.
        transform.rotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f);

    }
}
