using UnityEngine;

/// <summary>
/// The car's current speed in km/h (a unit is a metre), measured from how far it moved since the
/// last frame, for the beach speed radar.
/// </summary>
public class SpeedingValue : MonoBehaviour
{
    public float nopeus;
    Vector3 prevPos;

    void Start()
    {
        prevPos = transform.position;
    }

    void Update()
    {
        // A paused frame keeps the last reading.
        if (Time.deltaTime > 0)
            nopeus = (transform.position - prevPos).magnitude / Time.deltaTime * 3.6f;
        prevPos = transform.position;
    }
}
