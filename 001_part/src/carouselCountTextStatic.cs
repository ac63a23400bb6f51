/*
 * Shows a number or string on a TextMesh and fades it out. Start hides the text, and Show sets it
 * at full alpha. Update then lowers alpha by Time.deltaTime divided by duration each frame, so
 * with duration 1.5 the text fades out in 1.5 seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class carouselCountTextStatic : MonoBehaviour
{

	public TextMesh tm;
	string niceTime;
	public float duration = 1.5f;
	float alpha;

	// Use this for initialization
	public virtual
	void Start ()
	{
			if (!tm)
					tm = gameObject.GetComponent<TextMesh> ();

			alpha = 0;
			Color d = tm.color;
			d.a = alpha;
			tm.color = d;
	}
	
	// Update is called once per frame
	public virtual
	void Update ()
	{
			if (alpha > 0) {
					if (alpha <= 0) {
							alpha = 0;
					} else {
							alpha -= Time.deltaTime / duration;
							Color c = tm.color;
							c.a = alpha;
							tm.color = c;
					}
			}
	}

	public virtual
	void FormatTime (int aika)
	{
			niceTime = "" + aika;
			Show (niceTime);
	}

	public virtual
	void Show (string teksti)
	{
		if (tm)
				tm.text = teksti;
		//set alpha to 1
		alpha = 1;
	}

	public virtual
	void Main ()
	{
	}
}
