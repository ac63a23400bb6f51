/*
 * Eases one bone toward a target pose each frame after Rise sets it, until Deactivate clears
 * activated. Only the object named Armature also moves, aiming at its hips child's position raised
 * or lowered to a height of 1.27; other bones only rotate.
 */
using UnityEngine;

public class ragdollRise : MonoBehaviour {
	
	public bool activated;
	public Vector3 destPos;
	public Quaternion destRot;
	
	private float posSpeed;
	private float rotSpeed;
	
	void Awake() {
		posSpeed = 9;
		rotSpeed = 2;
	}
	
	public void Rise(Vector3 pos, Quaternion rot) {
		
		destPos = pos;
		destRot = rot;		
		
		if (gameObject.name == "Armature") {
			destPos = transform.Find("hips").position;
			destPos.y = 1.27f; 
		}
		
		activated = true;
	}
	
	public void Deactivate() { activated = false; }
	
	void Update() {

		if (activated) { 
			
			if (gameObject.name == "Armature") { // Only hips, the main bone position
				// With posSpeed 9 at 60 fps, each frame closes about 15% of the remaining gap, so
				// the motion slows as it nears the target.
				transform.position = Vector3.Lerp(transform.position, destPos, Time.deltaTime * posSpeed); 
			}

			transform.rotation = Quaternion.Lerp(transform.rotation, destRot, Time.deltaTime * rotSpeed);
		}
		
	}
}
