/*
 * Once the game is over, turns Score.time into mm:ss.hh text each frame and writes it both to the
 * TextMesh and to Score.niceTime.
 */
using UnityEngine;

[System.Serializable]
public class timeTextStatic : MonoBehaviour {
	
	public TextMesh tm;
	public string format = "F1";
	
	string niceTime = "";
	
	// Use this for initialization
	public virtual void Start () {
		tm = gameObject.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(!Score.gameOver) return;
		
		FormatTime();
	}
	
	public virtual void  FormatTime (){

	// Works in whole hundredths: 83.456 s becomes 8346, where the last two digits 46 are the
	// hundredths and the leading 83 are the seconds, giving 01:23.46.
	int time_int = (int)Mathf.Round(Score.time*100); 	

	string time_intStr;
	string time_hundredths;
	string time_mins;
	string time_secs;
	
	time_intStr = time_int.ToString("F0");
	
	// Padding keeps two characters for the hundredths; for 5, the seconds part is empty, so
	// TryParse fails and leaves 0.
	if(time_intStr.Length <= 1)
	  time_intStr = "0"+time_intStr;
	
	time_secs = time_intStr.Substring(0, time_intStr.Length - 2);
	int time_secs_int;
	int.TryParse(time_secs, out time_secs_int);
	int time_mins_int = (int)Mathf.Floor(time_secs_int/60);
    time_secs_int = time_secs_int%60;
    
    	time_secs = ""+time_secs_int;
    	if(time_secs_int < 10)
    		time_secs = "0"+time_secs_int;
    	time_mins = ""+time_mins_int;
    	if(time_mins_int < 10)
    		time_mins = "0"+time_mins_int;
	
	time_hundredths = time_intStr.Substring(time_intStr.Length - 2);
	
	niceTime = time_mins+":"+time_secs+"."+time_hundredths;
	Score.niceTime = niceTime;
	tm.text = niceTime;
	}

    public virtual void Main()
    {
    }
}
