/*
 * Formats a time in seconds as mm:ss.hh on a TextMesh and fades the text out over duration
 * seconds. FormatTime builds the string, and Show sets it and resets alpha to 1 so Update starts
 * fading it.
 */
using System;

[Serializable]
public class lapTimeTextStatic : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh tm;
	
	public string format;
	
	private string niceTime;
	
	public float duration;
	
	private float alpha;
	
	public lapTimeTextStatic()
	{
		format = "F1";
		duration = 1.5f;
	}
	
	public virtual void Start()
	{
		if (!this.tm)
			this.tm = gameObject.GetComponent<UnityEngine.TextMesh>();
		alpha = 0;
		UnityEngine.Color c = this.tm.color;
		c.a = alpha;
		this.tm.color = c;
	}
	
	public virtual void Update()
	{
		// Once alpha reaches zero the fade stops, and the text stays invisible until the next
		// Show.
		if (alpha <= 0)
			return;
		if (this.alpha >= 0)
		{
			// With duration 1.5, alpha falls by 1 over 1.5 seconds.
			alpha -= (UnityEngine.Time.deltaTime / duration);
			UnityEngine.Color c = this.tm.color;
			c.a = alpha;
			this.tm.color = c;
		}
		else
			alpha = 0;
	}
	
	public virtual void FormatTime( float aika )
	{
		// Works in hundredths, so 83.456 seconds rounds to 8346.
		int aikaInt = ((int)(UnityEngine.Mathf.Round(aika * 100)));
		string fStr = aikaInt.ToString("F0");
		// A single digit such as 5 becomes "05"; its seconds part is then empty, TryParse fails
		// and seconds stay 0.
		if (fStr.Length <= 1)
			fStr = "0" + fStr;
		string minsStr = null;
		string secsStr = null;
		string millStr = null;
		// For example, "8346" gives 83 seconds and "46" hundredths. 83 seconds becomes 1 minute
		// 23, so the text reads "01:23.46".
		secsStr = fStr.Substring(0, fStr.Length - 2);
		int secsInt;
		secsInt = 0;
		if (int.TryParse(secsStr, out secsInt))
			secsInt = int.Parse(secsStr);
		int minsInt = ((int)(UnityEngine.Mathf.Floor((float)(secsInt / 60)))); // integer division
		{
			secsInt = secsInt % 60;
		}
		secsStr = (string.Empty) + secsInt;
		if (secsInt < 10)
			secsStr = "0" + secsInt;
		minsStr = (string.Empty) + minsInt;
		if (minsInt < 10)
			minsStr = "0" + minsInt;
		millStr = fStr.Substring(fStr.Length - 2);
		niceTime = minsStr + ":" + secsStr + "." + millStr;
		this.Show(niceTime);
	}
	
	public virtual void Show( string teksti )
	{
		if (this.tm)
			this.tm.text = teksti;
		alpha = 1;
	}
	
	public virtual void Main()
	{
	}
}
