using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class hitime : MonoBehaviour
{
	public TextMesh teksti;

	public string format = new string("F2".ToCharArray());

	private bool demoday;

	public string level = new string("mall".ToCharArray());

	public int delay;

	public string prefix = new string("HIGH-SCORE ".ToCharArray());

	private string rank = string.Empty;

	private string niceTime = new string("00:00.00".ToCharArray());

	private string levelcode;

	public bool useLevelname;

	public hitime()
	{
	}

	public virtual void Awake()
	{
		// The inspector reference is used when set; otherwise the TextMesh on this object is used.
		if (!((UnityEngine.Object)teksti))
		{
			teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
		if (useLevelname)
		{
			// With useLevelname on, the key follows the loaded scene and not the inspector value.
			level = MySceneLoader.loadedLevelName();
		}
		levelcode = (string)RuntimeServices.op_Addition(level, new string("_time".ToCharArray()));
		if (!PlayerPrefs.HasKey(levelcode))
		{
			// Seeds the key with 0 so FormatTime always has a value to read, which shows as
			// 00:00.00.
			PlayerPrefs.SetFloat(levelcode, (float)0);
		}
		FormatTime();
	}

	public virtual void FormatTime()
	{
		int num = 0;
		// Stored seconds become whole hundredths, e.g. 83.456 s gives 8346.
		num = (int)Mathf.Round((float)PlayerPrefs.GetFloat(levelcode) * 100);
		string text = default(string);
		text = ((num).ToString(new string("F0".ToCharArray())));
		// Pads to at least two digits so the last two can always be taken as hundredths: 5 becomes
		// "05".
		if ((int)text.Length <= 1)
		{
			text = (string)RuntimeServices.op_Addition(new string("0".ToCharArray()), text);
		}
		string text2 = null;
		string text3 = null;
		string text4 = null;
		// Whole seconds are every digit but the last two, e.g. "8346" gives "83"; for "05" this is
		// empty, TryParse fails and seconds stays 0.
		text3 = text.Substring((int)0, (int)text.Length - (int)2);
		int seconds = default(int);
		if (int.TryParse(text3, System.Globalization.NumberStyles.Integer, null, out seconds))
		{
			seconds = int.Parse(text3);
		}
		int num2 = (int)Mathf.Floor((float)(seconds / 60));
		// 83 s splits into 1 minute and 23 s, giving "01:23.46".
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
		niceTime = (string)RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(text2, new string(":".ToCharArray())), text3), new string(".".ToCharArray())), text4);
		// The formatted time is also stored under level + "_niceTime" for other readers.
		PlayerPrefs.SetString((string)RuntimeServices.op_Addition(level, new string("_niceTime".ToCharArray())), niceTime);
	}

	public virtual void Update()
	{
		// The time is only shown once a RecordName has been stored.
		if (!PlayerPrefs.HasKey(new string("RecordName".ToCharArray())))
		{
			return;
		}
		teksti.text = (string)RuntimeServices.op_Addition(prefix, niceTime);
	}
}
