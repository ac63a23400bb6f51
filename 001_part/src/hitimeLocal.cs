using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class hitimeLocal : MonoBehaviour
{
	public TextMesh teksti;

	public string format = new string("F2".ToCharArray());

	public string level = new string("mall".ToCharArray());

	public hitimeLocal()
	{
	}

	public virtual void Start()
	{
		if (!((UnityEngine.Object)teksti))
		{
			teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
		string levelcode = (string)RuntimeServices.op_Addition(level, new string("_time".ToCharArray()));
		// Text is only set when a time exists for this level; otherwise the TextMesh keeps its
		// current text.
		if (PlayerPrefs.HasKey(levelcode))
		{
			FormatTime(levelcode);
		}
	}

	public virtual void FormatTime(string levelcode)
	{
		int num = 0;
		// Same conversion as hitime: 83.456 s gives 8346 hundredths, shown as "01:23.46".
		num = (int)Mathf.Round((float)PlayerPrefs.GetFloat(levelcode) * 100);
		string text = default(string);
		text = ((num).ToString(new string("F0".ToCharArray())));
		// A one-digit value is padded, so "5" becomes "05" and displays as 00:00.05.
		if ((int)text.Length <= 1)
		{
			text = (string)RuntimeServices.op_Addition(new string("0".ToCharArray()), text);
		}
		string text2 = null;
		string text3 = null;
		string text4 = null;
		// An empty prefix fails TryParse, which leaves seconds at 0.
		text3 = text.Substring((int)0, (int)text.Length - (int)2);
		int seconds = default(int);
		if (int.TryParse(text3, System.Globalization.NumberStyles.Integer, null, out seconds))
		{
			seconds = int.Parse(text3);
		}
		int num2 = (int)Mathf.Floor((float)(seconds / 60));
		seconds = (int)(seconds % 60);
		text3 = (string)RuntimeServices.op_Addition(string.Empty, seconds);
		if (seconds < 10)
		{
			text3 = (string)RuntimeServices.op_Addition(new string("0".ToCharArray()), seconds);
		}
		text2 = (string)RuntimeServices.op_Addition(string.Empty, num2);
		if (num2 < 10)
		{
			text2 = (string)RuntimeServices.op_Addition(new string("0".ToCharArray()), num2);
		}
		text4 = text.Substring(text.Length - 2);
		string str = (string)RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(text2, new string(":".ToCharArray())), text3), new string(".".ToCharArray())), text4);
		// The "global" level gets its own heading; every other level shows the level heading. Both
		// use the same RecordName.
		if (level == new string("global".ToCharArray()))
		{
			teksti.text = (string)RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(new string("GLOBAL HIGH-SCORE\n".ToCharArray()), PlayerPrefs.GetString(new string("RecordName".ToCharArray()))), new string(" - ".ToCharArray())), str);
		}
		else
		{
			teksti.text = (string)RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(new string("LEVEL HIGH-SCORE\n".ToCharArray()), PlayerPrefs.GetString(new string("RecordName".ToCharArray()))), new string(" - ".ToCharArray())), str);
		}
	}
}
