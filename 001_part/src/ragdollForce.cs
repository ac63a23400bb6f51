/*
 * Gives an attached Rigidbody one impulse at start, forward plus 0.6 up, scaled by power.
 */
using UnityEngine;

public class ragdollForce : MonoBehaviour {
	
	public float power = 380;
	
	// Use this for initialization
	void Start () {
		if (GetComponent<Rigidbody>()) { GetComponent<Rigidbody>().AddForce((transform.forward+new Vector3(0,0.6f,0))*power, ForceMode.Impulse); }
	}
}
