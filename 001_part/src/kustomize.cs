/*
 * Sets the shared Score.alkuMenu value to 0 when the scene starts.
 */
using System;

[Serializable]
public class kustomize : UnityEngine.MonoBehaviour
{
	public kustomize()
	{
	}
	
	public virtual void Start()
	{
		Score.alkuMenu = 0;
	}
	
	public virtual void Main()
	{
	}
}
