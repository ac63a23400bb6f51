using UnityEngine;

public class rotateConstantly : MonoBehaviour {
	
	//rotates on local x, y or z (chosen before)
	
	//speed
	
	public int spinni = 10;
	
	/// <summary>
	/// Only y is on by default; enabling several axes adds their rotations.
	/// </summary>
	public bool x, y = true, z;
	
	void Update () {
		
		// spinni is degrees per second, independent of frame rate.
		if (x) { transform.Rotate(Vector3.right * Time.deltaTime * spinni); }
		if (y) { transform.Rotate(Vector3.up * Time.deltaTime * spinni); }
		if (z) { transform.Rotate(Vector3.forward * Time.deltaTime * spinni); }
	}
	
	
}
