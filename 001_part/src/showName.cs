/*
 * Shows the saved record holder's name and best time for the loaded level as name - mm:ss.hh, or a
 * blank label if either value is unsaved.
 */
using UnityEngine;

[System.Serializable]
public class showName : MonoBehaviour
{	
	public TextMesh teksti;
	
	void Start()
	{
		if(!teksti)
			teksti = gameObject.GetComponent<TextMesh>();
		
		teksti.text = " ";
		string levelcode = MySceneLoader.loadedLevelName() + "_time";
		FormatTime(levelcode);
	}
	
	public virtual void FormatTime(string levelcode)
	{
		if(!PlayerPrefs.HasKey(levelcode) || !PlayerPrefs.HasKey("RecordName"))
			return;
		
		// Stored seconds become whole hundredths: 83.456 gives 8346, which splits into secs 83 and
		// hundredths 46 and is shown as 01:23.46.
		int time = (int) Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
		string digits = null;
		
		// Format time
		digits = time.ToString("F0");
		// Padding keeps the last two characters as hundredths: 5 becomes 05, whose empty seconds
		// part fails to parse and stays 0.
		if(digits.Length <= 1)
			digits = "0" + digits;

		string minutes = null;
		string secs = null;
		string mms = null;
		
		secs = digits.Substring(0, digits.Length-2);
		int intSecs = 0;
		if(int.TryParse(secs, out intSecs))
			intSecs = int.Parse(secs);
		
		int numMinutes = (int) Mathf.Floor(intSecs / 60);
		intSecs = intSecs % 60;
		
		secs = string.Empty + intSecs;
		if(intSecs < 10)
			secs = "0" + intSecs;
		
		minutes = string.Empty + numMinutes;
		if(numMinutes < 10)
			minutes = "0" + numMinutes;
		
		mms = digits.Substring(digits.Length-2);
		
		string finaltime = minutes + ":" + secs + "." + mms;
		teksti.text = PlayerPrefs.GetString("RecordName") +  " - " + finaltime;		
	}

}
