/*
 * Formats a level's stored best time as mm:ss.hh, using the same digit splitting as hitime. It
 * writes the time into a TextMesh together with the PlayerPrefs "RecordName" value. When the level
 * has no "_time" key nothing is written and the TextMesh keeps its text.
 */
using System;
using UnityEngine;

[Serializable]
public class hitimeLocal : MonoBehaviour
{
	public TextMesh teksti;

	public string format = "F2";

	public string level = "mall";

	public hitimeLocal()
	{
	}

	public virtual void Start()
	{
		if (!teksti)
		{
			teksti = gameObject.GetComponent<TextMesh>();
		}
		string levelcode = level + "_time";
		if (PlayerPrefs.HasKey(levelcode))
		{
			FormatTime(levelcode);
		}
	}

	public virtual void FormatTime(string levelcode)
	{
		int hundredths = 0;
		hundredths = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
		string digits = hundredths.ToString("F0");
		if (digits.Length <= 1)
		{
			digits = "0" + digits;
		}
		string minutesText = null;
		string secondsText = null;
		string hundredthsText = null;
		secondsText = digits.Substring(0, digits.Length - 2);
		int seconds = default(int);
		if (int.TryParse(secondsText, System.Globalization.NumberStyles.Integer, null, out seconds))
		{
			seconds = int.Parse(secondsText);
		}
		// seconds holds whole seconds here, so integer division yields minutes: 125 gives 2
		// minutes and 5 seconds, "02:05".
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
		string niceTime = minutesText + ":" + secondsText + "." + hundredthsText;
		// Only the exact level name "global" gets the global heading; every other name is labelled
		// as a level record.
		if (level == "global")
		{
			teksti.text = "GLOBAL HIGH-SCORE\n" + PlayerPrefs.GetString("RecordName") + " - " + niceTime;
		}
		else
		{
			teksti.text = "LEVEL HIGH-SCORE\n" + PlayerPrefs.GetString("RecordName") + " - " + niceTime;
		}
	}
}
