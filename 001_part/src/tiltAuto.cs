using UnityEngine;

[System.Serializable]
public class tiltAuto : MonoBehaviour {

	public Vector3 prevRot;
	public float deltaRot; // only y-axis
	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	public float tilttaus = 0;
	public bool disabled = false;
	
	public virtual void Start () {
	}
	
	// Update is called once per frame
	 public virtual void Update () {
	 	if(disabled) return;
	 	
	 	// Get y-axis rotation change of the object
	 	deltaRot = transform.eulerAngles.y - prevRot.y;
	 	// Unwrap angle
	 	if(deltaRot > 180) deltaRot -= 360;
	 	if(deltaRot < -180) deltaRot += 360;
	 	prevRot = transform.eulerAngles;
	 	
        // Leans right for a heading change between 0.5 and 20 degrees, left for the mirror range;
        // anything else levels out.
        if(deltaRot > 0.5f && deltaRot < 20f){ // rotating right
        	tilttaus = 1;
        }else if(deltaRot < -0.5f && deltaRot > -20f){ // rotating left
        	tilttaus = -1;
        }else{ // not rotating
        	tilttaus = 0;
        }
        // Calculate which way to lean:
        var target = tilttaus * tiltAngle;
        
        // Calculate the rotation that we want:
        var target_rot = Quaternion.Euler(0, 0, target);
        
        // Transition smoothly from current rotation to target rotation:
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target_rot, Time.deltaTime * smooth);
    }

    public virtual void Main()
    {
    }
}
