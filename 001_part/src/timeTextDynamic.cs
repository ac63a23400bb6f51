/*
 * Shows the running Score.time as minutes and seconds while a game is in progress. Once the time
 * passes the record saved under the level name plus _time, it tints the text with recordtimeColor.
 */
using UnityEngine;

[System.Serializable]
public class timeTextDynamic : MonoBehaviour {
	
	public TextMesh tm;
	public Color recordtimeColor = Color.yellow;
	public string format = "F1";
	
	float levelRecord = 0;
	string levelcode = "";
	
	Renderer rendi;
	
	// Use this for initialization
	public virtual void Start () {
		rendi = GetComponent<Renderer>();
		tm = gameObject.GetComponent<TextMesh>();
		levelcode = MySceneLoader.loadedLevelName()+"_time";
		levelRecord = PlayerPrefs.GetFloat(levelcode);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(Score.gameOver || !Score.gameStarted) return;
		
		FormatTime();
	}
	
	public virtual void  FormatTime (){
	
		// E.g. 65.4 s gives 1 minute and 5.4 seconds, and the seconds are padded to 05.4.
		float mins = Mathf.Floor(Score.time / 60);
	    float secs = Score.time % 60;
	    string sec;
	    
	    sec = secs.ToString(format);
	    string formatSec;
	    if(secs < 10){
			formatSec = "0"+sec;
	    }else{
	    	formatSec = sec;
	    }
	    var output = string.Format("{0:00}:{1:00}", mins, formatSec);
	    
		// A longer time counts as beating the record, and the tint is never set back.
		if(Score.time > levelRecord){
			rendi.material.color = recordtimeColor;
		}
		tm.text = output;
		
	}

    public virtual void Main()
    {
    }
}
