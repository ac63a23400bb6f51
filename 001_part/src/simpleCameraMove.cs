/*
 * Moves the object each frame along its own forward, up or right axis in world space at moveSpeed
 * units per second; z beats y, which beats x.
 */
using UnityEngine;

[System.Serializable]
public class simpleCameraMove : MonoBehaviour
{
	public float moveSpeed = 10.0f;
	public bool x;
	public bool y;
	public bool z = true;
	
	void Update()
	{
		if(z)
			transform.Translate(transform.forward * Time.deltaTime * moveSpeed, Space.World);
		else if(y)
			transform.Translate(transform.up * Time.deltaTime * moveSpeed, Space.World);
		else if(x)
			transform.Translate(transform.right * Time.deltaTime * moveSpeed, Space.World);
	}
}
