/*
 * Deactivates its object 2.8 seconds after every enable; being disabled first cancels the pending
 * call, so re-enabling restarts the countdown.
 */
using UnityEngine;

public class DestroyTimer : MonoBehaviour
{
    private void OnEnable() {
        Invoke("Destroy", 2.8f);
    }

    void Destroy() {
        gameObject.SetActive(false);
    }

    private void OnDisable() {
        CancelInvoke();
    }
}
