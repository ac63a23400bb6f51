/*
 * A component with an empty constructor and Main, holding no state.
 */
using System;

[Serializable]
public class lighting : UnityEngine.MonoBehaviour
{
	public lighting()
	{
	}
	
	public virtual void Main()
	{
	}
}
