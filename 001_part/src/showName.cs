using UnityEngine;

[System.Serializable]
public class showName : MonoBehaviour
{	
	public TextMesh teksti;
	
	void Start()
	{
		if(!teksti)
			teksti = (TextMesh) gameObject.GetComponent(typeof(TextMesh));
		
		teksti.text = " ";
		string levelcode = MySceneLoader.loadedLevelName() + "_time";
		FormatTime(levelcode);
	}
	
	public virtual void FormatTime(string levelcode)
	{
		// Nothing is shown unless both the level time and the record holder name have been saved.
		if(!PlayerPrefs.HasKey(levelcode) || !PlayerPrefs.HasKey("RecordName"))
			return;
		
		// The stored seconds are scaled to hundredths, so 83.456 becomes 8346 and is shown as
		// 01:23.46.
		int time = (int) Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
		string temp = null;
		
		// Format time
		temp = time.ToString("F0");
		// Padding to two digits keeps the hundredths substring valid; for 5 the text becomes "05"
		// and the seconds part is empty, giving 0.
		if(temp.Length <= 1)
			temp = "0" + temp;

		string minutes = null;
		string secs = null;
		string mms = null;
		
		secs = temp.Substring(0, temp.Length-2);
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
		
		mms = temp.Substring(temp.Length-2);
		
		string finaltime = minutes + ":" + secs + "." + mms;
		teksti.text = PlayerPrefs.GetString("RecordName") +  " - " + finaltime;		
	}

}
