/*
 * Pushes rigidbodies on layer 11 while this object stays in contact with them. The impulse is this
 * object's movement over the last frame times pushPower.
 */
using UnityEngine;

[System.Serializable]
public class pushRB : MonoBehaviour {
	
	public Vector3 myDir;
	public Vector3 prevPos;
	public Rigidbody body;
	
	public float pushPower = 24;

	// Use this for initialization
	public virtual void Start () {}

	public virtual void Update () {
		// Displacement since the last Update, not a unit direction. Moving 0.1 units in a frame
		// gives an impulse of 0.1 × 24 = 2.4, so faster movement pushes harder.
		myDir = transform.position - prevPos;
		prevPos = transform.position;
	}
	
	public virtual void OnCollisionStay (Collision collisionInfo) {
		// Layer 11 is where puskuri moves the objects it hits.
		if (collisionInfo.gameObject.layer == 11) {

			body = collisionInfo.gameObject.GetComponent<Rigidbody>();
			// Kinematic bodies ignore forces, so they are skipped along with objects that have no
			// Rigidbody.
			if (body == null || body.isKinematic) return;
		
			body.AddForce(myDir * pushPower, ForceMode.Impulse);
		}
	}
    
    public virtual void Main() {
    }

}
