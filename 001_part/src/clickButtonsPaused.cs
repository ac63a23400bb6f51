/*
 * While the game is paused, a left click casts a ray from the camera through the mouse position
 * and sends Click to the hit collider if it is tagged Button. The object's own camera is used when
 * none is assigned.
 */
using UnityEngine;

public class clickButtonsPaused : MonoBehaviour {

    public Camera cam;

    // Use this for initialization
    public void Start () {
        if (!cam) cam = gameObject.GetComponent<Camera>();
    }
	
    // Update is called once per frame
    public void Update()
    {

        if (!core.isPaused) return;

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
