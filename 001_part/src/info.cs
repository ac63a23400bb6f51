/*
 * Draws two GUI text lines in the top-left corner. The first is a version string with the current
 * screen resolution, and the second is the device model with the processor type and core count.
 */
using System;

[Serializable]
public class info : UnityEngine.MonoBehaviour
{
	public info()
	{
	}
	
	public virtual void OnGUI()
	{
		UnityEngine.GUI.Label(new UnityEngine.Rect(5f, 5f, ((float)(UnityEngine.Screen.width)), 50f), "SELDETEC test version 1310 @ " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height);
		UnityEngine.GUI.Label(new UnityEngine.Rect(5f, 25f, ((float)(UnityEngine.Screen.width)), 50f), (string.Empty) + UnityEngine.SystemInfo.deviceModel + "\n" + UnityEngine.SystemInfo.processorType + ", " + UnityEngine.SystemInfo.processorCount);
	}
	
	public virtual void Main()
	{
	}
}
