/*
 * Hides this object's renderer and collider on Awake, then shows the object each frame based on
 * Score flags. With newRecord false it appears whenever Score.restart is set; with newRecord true,
 * only when Score.restart and Score.newRecord are both set.
 */
using UnityEngine;

public class gameOverGUI : MonoBehaviour
{
    Renderer rendi;
    Collider colli;
    public bool newRecord = false;

    // Use this for initialization
    public void Awake()
    {
        colli = gameObject.GetComponent<Collider>();
        if (colli) colli.enabled = false;
        rendi = gameObject.GetComponent<Renderer>();
        if (rendi) rendi.enabled = false;
    }
    // Update is called once per frame
    public void Update()
    {

        if (!newRecord)
        {
            if (Score.restart)
            {
                if (rendi) rendi.enabled = true;
                if (colli) colli.enabled = true;
            }
            else
            {
                // Only the renderer is hidden again, so a collider that was once enabled stays
                // enabled. In newRecord mode the collider is never enabled.
                if (rendi) rendi.enabled = false;
            }
        }
        else
        {
            if (Score.restart && Score.newRecord)
            {
                if (rendi) rendi.enabled = true;
                
            }
            else
            {
                if (rendi) rendi.enabled = false;
            }
        }
    }
}
