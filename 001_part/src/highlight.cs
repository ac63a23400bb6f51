/*
 * Swaps the material on every Renderer under this object for a status material while Score's
 * godmode, poisoned or bullettime flag is set, and restores the saved materials and colours
 * otherwise. Start captures the renderers once and records each one's material and colour in two
 * arrays that share its index. Reset walks the renderers in that same order.
 */
using System;
using UnityEngine;

[Serializable]
public class highlight : MonoBehaviour
{
	public Material godmodeMat;

	public Material poisonedMat;

	public Material bullettimeMat;

	private Material[] origMats;

	private Color[] origCols;

	public int i;

	private Component[] children;

	private int montako;

	public float duration = 1;

	private Color lerpedColor = Color.yellow;

	public highlight()
	{
	}

	public virtual void Start()
	{
		children = GetComponentsInChildren(typeof(Renderer));
		Renderer renderer;
		Renderer childRenderer;
		for (int j = 0; j < children.Length; j++)
		{
			renderer = (Renderer)children[j];
			i++;
		}
		// montako ends up equal to children.Length, which sizes both saved arrays.
		montako = i;
		origMats = new Material[montako];
		origCols = new Color[montako];
		i = 0;
		for (int j = 0; j < children.Length; j++)
		{
			childRenderer = (Renderer)children[j];
			origMats[i] = childRenderer.material;
			// Materials without a _Color property leave their origCols entry at its default, and
			// Reset writes colours back only where _Color exists.
			if (childRenderer.material.HasProperty("_Color"))
			{
				origCols[i] = childRenderer.material.color;
			}
			i++;
		}
	}

	public virtual void Update()
	{
		if (Score.godmode || Score.poisoned || Score.bullettime)
		{
			Highlight();
		}
		else
		{
			Reset();
		}
	}

	public virtual void Highlight()
	{
		Renderer renderer;
		for (int i = 0; i < children.Length; i++)
		{
			// Objects named skidRight or skidLeft keep their material. When several flags are set
			// the last check wins, so bullettime beats poisoned, which beats godmode.
			if (((Renderer)children[i]).gameObject.name != "skidRight" && ((Renderer)children[i]).gameObject.name != "skidLeft")
			{
				if (Score.godmode)
				{
					((Renderer)children[i]).material = godmodeMat;
				}
				if (Score.poisoned)
				{
					((Renderer)children[i]).material = poisonedMat;
				}
				if (Score.bullettime)
				{
					((Renderer)children[i]).material = bullettimeMat;
				}
			}
		}
	}

	public virtual void Reset()
	{
		i = 0;
		Renderer renderer;
		for (int j = 0; j < children.Length; j++)
		{
			renderer = (Renderer)children[j];
			renderer.material = origMats[i];
			if (renderer.material.HasProperty("_Color"))
			{
				renderer.material.color = origCols[i];
			}
			i++;
		}
	}
}
