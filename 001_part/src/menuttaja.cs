/*
 * Runs a level selection menu. The index i picks entries from parallel arrays of names, prices,
 * cover textures and leaderboard icons, so these arrays must be at least as long as vhsColors.
 * Forward and Backward wrap i around. UpdateVHS publishes the chosen stage and price to Score and
 * PlayerPrefs and refreshes the name, rank and high score texts. It also passes the level to the
 * start and leaderboard buttons. FormatTime turns the stored best time in seconds into "mm:ss.cc".
 */
using System;
using UnityEngine;
[System.Serializable]
public class menuttaja : MonoBehaviour {
	public int i;
	public Renderer rendi;
	public Renderer lbRendi;
	public GameObject startButton;
	public GameObject lbButton;
	public Texture[] vhsColors;
	public Texture[] lbIcons;
	public string[] levelnames;
	public int[] levelprices;
	public TextMesh levelname;
	public TextMesh highscore;
	public TextMesh rank;
	public TextMesh top10;
	public string format = "F2";
	public int delay;
	private string niceTime = "00:00.00";
	private string levelcode;
	private bool forw;
	private bool backw;
	public virtual void Start(){
		i = 0;
		// Starts on the level saved in Score.currentStage; with duplicate names the last match
		// wins, and with no match it stays on 0.
		for(var it = 0;it < levelnames.Length; it++){
			if(Score.currentStage == levelnames[it]){
				i = it;
			}
		}
		UpdateVHS();
		// Runs after UpdateVHS so levelcode is already set, and gives a never-played level a
		// stored time of 0.
		if(!PlayerPrefs.HasKey(levelcode)){
			PlayerPrefs.SetFloat(levelcode,0);
		}
	}
	public virtual void Forward(){
		backw = false;
		forw = true;
		Debug.Log("forward");
		i++;
		if(i >= vhsColors.Length){
			i = 0;
		}
		UpdateVHS();

	}
	public virtual void Backward(){
		backw = true;
		forw = false;
		Debug.Log("backward");
		i--;
		if(i < 0){
			i = vhsColors.Length-1;
		}
		UpdateVHS();
	}
	public virtual void UpdateVHS(){
		Score.currentStage = levelnames[i];
		Score.currentPrice = levelprices[i];
		PlayerPrefs.SetInt("CurrentPrice",Score.currentPrice);
		// Best times are stored under the level name plus "_time".
		levelcode = levelnames[i] + "_time";
		rendi.material.mainTexture = vhsColors[i];
		lbRendi.material.mainTexture = lbIcons[i];
		levelname.text =  string.Empty;
		// Names longer than 8 characters use a smaller text size so they fit.
		if(levelnames[i].Length > 8){
			levelname.characterSize = 0.4f;
		}
		else{
			levelname.characterSize = 0.5f;
		}
		levelname.text = levelnames[i].ToUpper();
		rank.text = "WORLD RANK " + PlayerPrefs.GetString(levelnames[i] + "_rank");
		// Without a "RecordName" key the high score text and the two buttons are not updated.
		if(!PlayerPrefs.HasKey("RecordName")) return;
		// Another component on this object receives "Tsekkaa" with the level's time key.
		gameObject.SendMessage("Tsekkaa",levelcode);
		FormatTime();
		// The label comes from the localisation table for the language index stored in
		// PlayerPrefs.
		highscore.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["HIGHSCORE"] + ": " + niceTime;
		if(startButton.activeInHierarchy)startButton.SendMessage("SetLevel",levelnames[i]);
		if(lbButton.activeInHierarchy)lbButton.SendMessage("SetLeaderboard",levelcode);
	}

	public virtual void FormatTime(){
		// Seconds become whole centiseconds: 83.456 rounds to 8346, which the steps below turn
		// into "01:23.46".
		var centiseconds = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100);
		var timer = "";
		timer = centiseconds.ToString("F0");
		// Pads to two digits so the last two can always be split off as centiseconds: 5 becomes
		// "05" and gives "00:00.05".
		if(timer.Length <= 1){
			timer = "0" + timer;
		}
		
		
		var minutes = "";
		var seconds = "";
		
		// Everything but the last two digits is whole seconds; for "05" this is empty, TryParse
		// fails and secondsInt is 0.
		seconds = timer.Substring(0,timer.Length-2);
		int secondsInt;
		if(int.TryParse(seconds,out secondsInt))
			secondsInt = int.Parse(seconds);
		
		
		// secondsInt/60 is integer division already, so Floor changes nothing: 83 gives 1 minute and 23
		// seconds.
		var minutesInt = (int)Mathf.Floor(secondsInt/60);
		secondsInt %= 60;		
		seconds = string.Empty + secondsInt;
		if(secondsInt < 10){
			seconds = "0" + secondsInt;
		}
		
		minutes = string.Empty + minutesInt;
		if(minutesInt < 10)
			minutes = "0" + minutesInt;	
		
		// The last two digits are the centiseconds, already zero-padded above.
		var centiseccs = timer.Substring(timer.Length-2);		
		
		niceTime = minutes + ":" + seconds + "." + centiseccs;
		// Saves the formatted time under the level name plus "_niceTime".
		PlayerPrefs.SetString(levelnames[i] + "_niceTime",niceTime);
	}
}
