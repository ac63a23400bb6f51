/*
 * Hides this object's collider and renderer while the ThirdPersonMode pref exists and shows them
 * when it does not. This is applied at Start and on every frame, and only the presence of the key
 * matters, not its value.
 */
using UnityEngine;

public class thirdPersonCamHideGui : MonoBehaviour
{
    Collider colli;
    Renderer rendi;

    // Use this for initialization
    public void Start()
    {
        // A missing component leaves its field null, and every later use checks for that.
        if (gameObject.GetComponent<Collider>()) colli = gameObject.GetComponent<Collider>();
        if (gameObject.GetComponent<Renderer>()) rendi = gameObject.GetComponent<Renderer>();

        if (!PlayerPrefs.HasKey("ThirdPersonMode")) return;

        if (colli) colli.enabled = false;
        if (rendi) rendi.enabled = false;
    }

    // Update is called once per frame
    public void Update()
    {
        if (PlayerPrefs.HasKey("ThirdPersonMode"))
        {
            if (colli) colli.enabled = false;
            if (rendi) rendi.enabled = false;
        }
        else
        {
            if (colli) colli.enabled = true;
            if (rendi) rendi.enabled = true;
        }
    }
}
