using UnityEngine;

[System.Serializable]
public class tiltAI : MonoBehaviour {

	public Vector3 prevRot;
	public float deltaRot; // only y-axis
	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	public float tilttaus = 0;
	public bool disabled = false;
	
	// Use this for initialization
	 public virtual void Start () {
		prevRot = transform.eulerAngles;
	}
	
	// Update is called once per frame
	 public virtual void Update () {
	 	if(disabled) return;
	 	
	 	// Get y-axis rotation change of the object
	 	deltaRot = transform.eulerAngles.y - prevRot.y;
	 	// Unwrap angle
	 	if(deltaRot > 180) deltaRot -= 360;
	 	if(deltaRot < -180) deltaRot += 360;
	 	
        // Changes under 0.5 degrees count as no turn; 20 degrees or more count as a snap, such as
        // a respawn, and are ignored.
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
        
        // Save rot for comparing next delta
        prevRot = transform.eulerAngles;
    }

    public virtual void Main()
    {
    }
}
