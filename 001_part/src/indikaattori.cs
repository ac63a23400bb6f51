/*
 * Each frame projects target's world position through this object's camera, then draws a fixed
 * text label at that point with the immediate-mode GUI.
 */
using System;

[Serializable]
public class indikaattori : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
	
	private UnityEngine.Vector3 screenPos;
	
	public indikaattori()
	{
	}
	
	public virtual void Update()
	{
		this.screenPos = GetComponent<UnityEngine.Camera>().WorldToScreenPoint(this.target.position);
		// Screen points measure y upward from the bottom, while GUI rects measure it from the top,
		// so the value is flipped.
		this.screenPos.y = ((float)(UnityEngine.Screen.height)) - this.screenPos.y;
	}
	
	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect(this.screenPos.x, this.screenPos.y, 120f, 20f), "teksti");
	}
	
	public virtual void Main()
	{
	}
}
