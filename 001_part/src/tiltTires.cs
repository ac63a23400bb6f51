using UnityEngine;

[System.Serializable]
public class tiltTires : MonoBehaviour {

	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;
	
	public float tilttaus = 0;
	
	public GameObject myRoot;
	
	// Use this for initialization
	public virtual void Start () {
        // Throws if the object has no grandparent; the parent fallback only runs if the
        // grandparent has no GameObject.
        if (!myRoot) myRoot = transform.parent.parent.gameObject;
        if (!myRoot) myRoot = transform.parent.gameObject;
    }
	
	// Update is called once per frame
	 public virtual void Update () {
	 
	 	if(myRoot.tag == "Parked") return;
	 	
        if(getButtons.right){
        	// Unlike tilt, the steer input is treated as full left or right.
        	tilttaus = 1;
        }else if(getButtons.left){
        	tilttaus = -1;
        }else{
        	tilttaus = 0;
        }
        // Calculate which way to lean:
        var target = tilttaus * tiltAngle;
        // Calculate the rotation that we want:
        var target_rot = Quaternion.Euler(0, target, 0);
        // Transition smoothly from current rotation to target rotation:
        transform.localRotation = Quaternion.Slerp(transform.localRotation, target_rot, Time.deltaTime * smooth);
    }

    public virtual void Main()
    {
    }
}
