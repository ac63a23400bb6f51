using UnityEngine;

public class DestroyMe : MonoBehaviour
{
    private float deathTime = 9999999f;
    private float delay = 0.16f;
    // Start is called before the first frame update
    void Start()
    {
        // Real time, so the 0.16 s ignores Time.timeScale.
        deathTime = Time.realtimeSinceStartup + delay;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.realtimeSinceStartup > deathTime) {
            Destroy(this.gameObject);
        }
    }
}
