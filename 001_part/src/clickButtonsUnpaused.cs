/*
 * Works like the paused router but runs only while core.isPaused is false. A left click casts a
 * ray from the camera and sends Click to the hit collider tagged Button.
 */
using UnityEngine;

public class clickButtonsUnpaused : MonoBehaviour {

    public Camera cam;

    // Use this for initialization
    public void Start() {
        if (!cam) cam = gameObject.GetComponent<Camera>();
    }
    // Update is called once per frame
    public void Update()
    {
        if (core.isPaused) return;

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "Button") hit.collider.gameObject.SendMessage("Click", 0);
            }
        }
    }
}
