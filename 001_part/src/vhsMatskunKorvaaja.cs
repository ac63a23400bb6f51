/*
 * Switches this object's renderer between two material sets depending on whether the level named
 * by level is marked purchased in PlayerPrefs under level plus "Purchased". Start builds the
 * replacement set and applies it through Unlocked, using the originals when the value is above
 * zero and the replacements otherwise. Update repeats the same check only while lukossa is set and
 * kertasuoritus is false.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class vhsMatskunKorvaaja : MonoBehaviour
{
	public Material replacementCol;

	public int replacementNum;

	public Material[] originals;

	public Material[] replacements;

	public string level;

	public bool lukossa;

	public bool kertasuoritus;

	public vhsMatskunKorvaaja()
	{
		level = "oldtown";
		lukossa = true;
	}

	public virtual void Start()
	{
		kertasuoritus = false;
		// The array is cloned so that writing the replacement slot leaves originals untouched for
		// the purchased case.
		replacements = (Material[])originals.Clone();
		// replacementNum must be a valid index into originals, or this throws.
		replacements[replacementNum] = replacementCol;
		if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(level, "Purchased")) > 0)
		{
			lukossa = false;
			Unlocked(true);
		}
		else
		{
			lukossa = true;
			Unlocked(false);
		}
	}

	public virtual void Update()
	{
		if (lukossa && !kertasuoritus && PlayerPrefs.GetInt(RuntimeServices.op_Addition(level, "Purchased")) > 0)
		{
			lukossa = false;
			Unlocked(true);
		}
	}

	public virtual void Unlocked(bool avattu)
	{
		kertasuoritus = true;
		if (!avattu)
		{
			Debug.Log("punainen paalle");
			gameObject.GetComponent<Renderer>().materials = replacements;
		}
		else
		{
			Debug.Log("punainen pois");
			gameObject.GetComponent<Renderer>().materials = originals;
		}
	}

	public virtual void Main()
	{
	}
}
