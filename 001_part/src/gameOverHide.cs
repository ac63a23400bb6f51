/*
 * Enables this object's collider and renderer at Start, then disables both on every frame once
 * Score.gameOver is set.
 */
using UnityEngine;

public class gameOverHide : MonoBehaviour
{
    public Collider colli;
    public Renderer rendi;

    // Use this for initialization
    public void Start()
    {
        if (!colli && GetComponent<Collider>()) colli = GetComponent<Collider>();
        if (colli) colli.enabled = true;
        // The renderer is forced on only when it is fetched here, not when it was assigned in the
        // inspector.
        if (!rendi && GetComponent<Renderer>())
        {
            rendi = gameObject.GetComponent<Renderer>();
            rendi.enabled = true;
        }
    }
    // Update is called once per frame
    public void Update()
    {
        if (!Score.gameOver) return;

        if (colli) colli.enabled = false;
        if (rendi) rendi.enabled = false;
    }
}
