using UnityEngine;

/// <summary>
/// Click drops the button by offset on local y, and Update eases it back toward the startPos
/// recorded in Awake. Once it is within 0.01, Reset snaps it home; clicks while it is still moving
/// are ignored.
/// </summary>
public class remoteCtrlButton : MonoBehaviour {
	
	public float startPos;
	
	public float offset = 0.075f;
	public float speed = 0.9f;
	
	private bool clicked;
    
	void Awake () {
		startPos = transform.localPosition.y;
	}
	
	void Update() {
		
		if (!clicked) return;
		
		Vector3 pos = transform.localPosition;
		// With speed 0.9 the gap shrinks by about 1.5% per frame at 60 fps, so returning from
		// 0.075 to within 0.01 takes a little over two seconds.
		pos.y = Mathf.Lerp(transform.localPosition.y, startPos, Time.deltaTime * speed);
		transform.localPosition = pos;
		if (Mathf.Abs(transform.localPosition.y - startPos) <= (0.01f)) { Reset(); }	
	}
	
	void Click() {
		
		if (clicked) return;
		Vector3 pos = transform.localPosition;
		pos.y = transform.localPosition.y-offset;
		transform.localPosition = pos;
		clicked = true;
	}
	
	void Reset() { Vector3 pos = transform.localPosition; pos.y = startPos; transform.localPosition = pos; clicked = false; }
}
