/*
 * Shows the loaded scene's name in upper case on a TextMesh at start; the "mall" default is
 * replaced there.
 */
using System;

[Serializable]
public class levelname : UnityEngine.MonoBehaviour
{
	public string lo;
	
	public UnityEngine.TextMesh tm;
	
	public levelname()
	{
		lo = "mall";
	}
	
	public virtual void Start()
	{
		if (!this.tm)
			this.tm = gameObject.GetComponent<UnityEngine.TextMesh>();
		lo = MySceneLoader.loadedLevelName();
		lo = lo.ToUpper();
		tm.text = lo;
	}
	
	public virtual void Main()
	{
	}
}
