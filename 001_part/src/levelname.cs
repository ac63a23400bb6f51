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
		if (!(bool)((UnityEngine.Object)this.tm))
			this.tm = ((UnityEngine.TextMesh)(gameObject.GetComponent(typeof(UnityEngine.TextMesh))));
		// The scene name replaces the inspector value and is shown in uppercase.
		lo = MySceneLoader.loadedLevelName();
		lo = lo.ToUpper();
		tm.text = ((string)(lo));
	}
	
	public virtual void Main()
	{
	}
}
