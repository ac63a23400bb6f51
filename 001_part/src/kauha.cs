using System;

[Serializable]
public class kauha : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject myRoot;
	
	public kauha()
	{
	}

    public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnCollisionEnter( UnityEngine.Collision collision )
	{
		if (((UnityEngine.Object)(this.myRoot)) == ((UnityEngine.Object)(null)))
			return;
		// Only "Untagged" or "Breakable" hits send GotHit to myRoot; a missing receiver is not an
		// error.
		if (((string)(collision.gameObject.tag)) == "Untagged" || ((string)(collision.gameObject.tag)) == "Breakable")
			this.myRoot.SendMessage("GotHit", UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main()
	{
	}
}
