/*
 * Turns a CharacterController with the Horizontal axis and walks it with the Vertical axis, after
 * sending Cheat to the Player-tagged object once at start.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
[System.Serializable]
public class simpleMove : MonoBehaviour
{
	public float speed = 3.0f;
	public float rotateSpeed = 3.0f;
	public GameObject player;

	void Start()
	{
		if(!player)
	      	player = GameObject.FindWithTag("Player");

		player.SendMessage("Cheat");
	}
	
	void Update()
	{
		//	"CharacterController" component
		CharacterController controller = GetComponent<CharacterController>();
		
		//	Rotate around y - axis
		transform.Rotate(0, Input.GetAxis ("Horizontal") * rotateSpeed, 0);

		//	Move forward / backward
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		float curSpeed = speed * Input.GetAxis("Vertical");
		// SimpleMove takes units per second and applies gravity; the turning above is per frame
		// and is not scaled by deltaTime.
		controller.SimpleMove(forward*curSpeed);
	}
}
