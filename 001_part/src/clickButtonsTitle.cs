/*
 * Routes title-screen clicks: a left click casts a ray from this object's camera and sends Click
 * to a hit object tagged Button. Input is skipped while Score.lukko is set or the camera is
 * disabled.
 */
using UnityEngine;

public class clickButtonsTitle : MonoBehaviour {

    public Camera cam;


    // Use this for initialization
    public void Start() {
        cam = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    public void Update () {
        if (Score.lukko) return;
        if (!cam.enabled) return;

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit))
            {
                // DontRequireReceiver lets a tagged object without a Click method be hit without
                // an error.
                if (hit.collider.tag == "Button") hit.collider.gameObject.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
