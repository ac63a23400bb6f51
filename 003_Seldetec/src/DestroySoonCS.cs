/*
 * Invokes its own Destroy method by name 4 to 6 seconds after Start, which deactivates the object
 * instead of destroying it.
 */
using UnityEngine;

public class DestroySoonCS : MonoBehaviour
{
    void Start() {
        float delayi = Random.Range(4f, 6f);
        Invoke("Destroy", delayi);
    }

    void Destroy() {
        gameObject.SetActive(false);
    }
}
