/*
 * Click input for the purchase screen, driven by this object's camera. While Purchase is paused,
 * the delay is held at 0.4 s. After unpausing, the delay counts down first, so the click that
 * closed the view is not passed on.
 */
using UnityEngine;

[System.Serializable]
public class clickButtonsPurchaseScreen : MonoBehaviour {

	public Camera cam;
	public float delay = 0.4f;
	
	public virtual void Start () {
		cam = gameObject.GetComponent<Camera>();
	}

    // Update is called once per frame
    public virtual void Update () {
    	if (Purchase.isPaused) delay = 0.4f;
    	else if (!(delay <= 0)) delay -= Time.deltaTime;
    	else if (Input.GetMouseButton(0)) {
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit rayHit = new RaycastHit();
			
			if (Physics.Raycast(ray, out rayHit))
				if (rayHit.collider.tag == "Button")
					rayHit.collider.gameObject.SendMessage("Click",SendMessageOptions.DontRequireReceiver);
		}
    }
    
    public virtual void Main() {
    }
}
