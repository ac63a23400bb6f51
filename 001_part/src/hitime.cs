/*
 * Turns a level's best time into an mm:ss.hh string and shows it on a TextMesh. The time is stored
 * in PlayerPrefs as seconds under the level name plus "_time". Awake resolves the level name,
 * seeds a zero time if none exists and formats once. It also saves the result under the level name
 * plus "_niceTime". Update writes the label only after a "RecordName" key exists.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class hitime : MonoBehaviour
{
	public TextMesh teksti;

	public string format = "F2";

	private bool demoday;

	public string level = "mall";

	public int delay;

	public string prefix = "HIGH-SCORE ";

	private string rank = string.Empty;

	private string niceTime = "00:00.00";

	private string levelcode;

	public bool useLevelname;

	public hitime()
	{
	}

	public virtual void Awake()
	{
		if (!teksti)
		{
			teksti = gameObject.GetComponent<TextMesh>();
		}
		if (useLevelname)
		{
			level = MySceneLoader.loadedLevelName();
		}
		levelcode = level + "_time";
		if (!PlayerPrefs.HasKey(levelcode))
		{
			PlayerPrefs.SetFloat(levelcode, (float)0);
		}
		FormatTime();
	}

	public virtual void FormatTime()
	{
		int hundredths = 0;
		// Example: 75.5 seconds gives 7550 hundredths and seconds text "75", so 1 minute 15
		// seconds, or "01:15.50".
		hundredths = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
		string digits = hundredths.ToString("F0");
		if (digits.Length <= 1)
		{
			digits = "0" + digits;
		}
		string minutesText = null;
		string secondsText = null;
		string hundredthsText = null;
		// Under one second the left part is empty, TryParse fails and seconds stays 0, so 0.05
		// seconds becomes "00:00.05".
		secondsText = digits.Substring(0, digits.Length - 2);
		int seconds = default(int);
		if (int.TryParse(secondsText, System.Globalization.NumberStyles.Integer, null, out seconds))
		{
			seconds = int.Parse(secondsText);
		}
		int minutes = (int)Mathf.Floor((float)(seconds / 60));
		seconds = seconds % 60;
		secondsText = string.Empty + seconds;
		if (seconds < 10)
		{
			secondsText = "0" + seconds;
		}
		minutesText = string.Empty + minutes;
		if (minutes < 10)
		{
			minutesText = "0" + minutes;
		}
		hundredthsText = digits.Substring(digits.Length - 2);
		niceTime = minutesText + ":" + secondsText + "." + hundredthsText;
		PlayerPrefs.SetString(level + "_niceTime", niceTime);
	}

	public virtual void Update()
	{
		if (!PlayerPrefs.HasKey("RecordName"))
		{
			return;
		}
		teksti.text = prefix + niceTime;
	}
}
