using UnityEngine;

[System.Serializable]
public class tilt : MonoBehaviour {

	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	
	public float tilttaus = 0;
	
	public GameObject myRoot;
	
	// Use this for initialization
	public virtual void Start () {
        // Prefers the grandparent as root, then the parent; with neither, the component removes
        // itself.
        if (!myRoot && (transform.parent != null) && (transform.parent.parent != null)) myRoot = transform.parent.parent.gameObject;
        if (!myRoot && (transform.parent != null)) myRoot = transform.parent.gameObject;
        if (!myRoot) Destroy(this);
    }
	
	// Update is called once per frame
	 public virtual void Update () {
	 
	 	// Tilting stops on cars tagged Parked.
	 	if(myRoot != null && myRoot.tag == "Parked") return;
	 	
        if(getButtons.right){
        	// Leans by the analog steer value, so the tilt angle scales with how far the player
        	// steers.
        	tilttaus = getButtons.steer;
        }else if(getButtons.left){
        	tilttaus = getButtons.steer;
        }else{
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
