/*
 * Moves the object's x, and its y when exactly one of bottom or top is chosen, to a screen edge
 * inset by margin pixels. The screen point is converted through the GUI camera once, at start.
 */
using System;
using UnityEngine;

[Serializable]
public class alignOnScreen : MonoBehaviour {
	public Camera guiCam;
	public Vector3 alignedPos;
	public float margin=2;
	public bool alignToRight;
	public bool alignToBottom;
	public bool alignToTop;
	
	private float x;
	private float y;
	private float z;

	void Start () {
		if(!guiCam) guiCam = GameObject.Find("camera_GUI").GetComponent<Camera>();
		
		// If both bottom and top are set, or neither is, y keeps the current world y, and the
		// converted point's y is then never applied.
		if ((alignToBottom)&&(!alignToTop)) y = margin;
		else if ((!alignToBottom)&&(alignToTop)) y = guiCam.pixelHeight-margin;
		else {
			y = transform.position.y;
		}
		if (alignToRight) x = guiCam.pixelWidth-margin;
		else x = margin;
		
		// The object's own z becomes the depth value passed to ScreenToWorldPoint.
		z = transform.position.z;
		
		alignedPos=guiCam.ScreenToWorldPoint(new Vector3(x,y,z));
		Vector3 pos = transform.position;
		pos.x = alignedPos.x;
		transform.position = pos;
		if ((alignToBottom)&&(!alignToTop)) {
			pos = transform.position;
			pos.y = alignedPos.y;
			transform.position = pos;
		}
		if ((!alignToBottom)&&(alignToTop)) {
			pos = transform.position;
			pos.y = alignedPos.y;
			transform.position = pos;
		}
	}
}
