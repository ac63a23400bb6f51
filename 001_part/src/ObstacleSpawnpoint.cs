using UnityEngine;

/// <summary>
/// A spawn point of spawnerRally. Cooldown takes it out of use for cooldownTime seconds, so the
/// next spawns prefer other points.
/// </summary>
public class ObstacleSpawnpoint : MonoBehaviour
{
    public float cooldownTime = 3f;
    public bool isReady = true;
    float timer;

    void Update()
    {
        if (isReady)
            return;
        timer -= Time.deltaTime;
        if (timer <= 0)
            isReady = true;
    }

    public void Cooldown()
    {
        isReady = false;
        timer = cooldownTime;
    }
}
