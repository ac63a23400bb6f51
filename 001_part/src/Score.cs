/*
 * Holds the run's shared state as static fields that other scripts read and write directly: score,
 * kill counts, time, lap and checkpoint counters, game-over and restart flags, and power-up flags.
 * core.Awake calls Reset, Start and Borders when a level loads. GameOver marks a crash, and core
 * polls gameOver to wait and then call Restart. Crash counting decides when an interstitial is
 * shown on restart. The power-up methods set flags and Time.timeScale, and ReturnNormal clears
 * them.
 */
using UnityEngine;

public static class Score
{
/// <summary>
/// Shared by BulletTime, Godmode and Poison, so whichever was called last sets it.
/// </summary>
public static float duration = 2f;
public static bool gameStarted = true;

public static int bonusSumma = 750;
public static int bonusPorras = 30;
public static float bonusRajoitin = 1.767f;
public static int bonusHilut = 20;

public static bool lukko;

public static int alkuMenu = 1;

public static int top = 0;
public static int bottom = 0;
public static int left = 0;
public static int right = 0;

public static int lapCount = 0;
public static int crashCount = 0;

/// <summary>
/// The number of game overs that pass before adTime is raised; see CrashCounter.
/// </summary>
public static int crashInterval = 13;
public static bool adTime = false;

public static bool adPrepared = false;

public static int score;
public static int zombiescore = 0;
public static int civilianscore = 0;
public static float time;
public static float lapTime;
public static bool blocked;
public static bool gameOver;
public static bool restart;
public static bool manualRestart;
public static bool newRecord;

public static int currentCheckpoint;

public static int checkpointAmount = 9;

public static bool shareScreen = false;
public static bool shareButtons = false;

public static string niceTime = "00:00.00";

public static float shareTolerance = 14.99f;

public static int currentPrice = 99999;
public static Transform target;

public static string currentStage = "mall";
public static string currentVehicle = "vehicle";

public static bool godmode = false;
public static bool poisoned = false;
public static bool bullettime = false;

public static void Lukitse(bool lukossa){
	lukko = lukossa;
}

public static void SetTarget(Transform focus){
	target = focus;
	Debug.Log("target is: " + target);
}

public static void Start(){
	
	Debug.Log("Starting..");
	
	Unblock();
	
	gameOver = false;
	gameStarted = true;
	manualRestart = false;
	
	shareScreen = false;
	shareButtons = false;
	restart = false;

	PrepareAd();
	if (AdManager.Instance) AdManager.Instance.PiilotaBanneri();
	
	// Start clears the checkpoint and lap counters, which Reset leaves alone.
	currentCheckpoint = 0;
	lapCount = 0;

}

public static void CurrentVehicle(string myVehicle){

	currentVehicle = myVehicle;	

}

public static void Borders(int yla, int ala, int vasen, int oikee){
	
	top = yla;
	bottom = ala;
	left = vasen;
	right = oikee;
	
}

public static void Blocked(){
    	blocked = true;
}

public static void Unblock(){
    	blocked = false;
		CScore.Unblock();
}

public static void GameOver(){
    	
    	GameManager.Instance.GameOver();
		if (AdManager.Instance) AdManager.Instance.NaytaBanneri();
    	gameOver = true;
    	// Counted on every game over, so the ad cadence follows crashes rather than restarts.
    	CrashCounter();
    	if (AdManager.Instance) AdManager.Instance.NollaaRajoitin();
}

public static void Restart(){
	// The interstitial is shown only on the restart that follows a game over which set adTime.
	if(adTime) AdTime();
    restart = true;
}


public static void PrepareAd(){	
	Debug.Log("preparing ad");
}

public static void AdTime(){
		if (AdManager.Instance) AdManager.Instance.NaytaInterstitiaali();		
    	adTime = false;   	  
}


public static void XmasPresent(int points){

	// Pickups extend time only; score is untouched.
	time = time + points;
	
}

public static void ZombieScore(int points){
    	zombiescore = zombiescore + points;
    	time = time + points;

		// Keeps a lifetime total across sessions, unlike zombiescore, which Reset clears.
		PlayerPrefs.SetInt("ZombieKillCount", PlayerPrefs.GetInt("ZombieKillCount") + points);
}

public static void CivilianScore(int points){
    	civilianscore = civilianscore + points;
}

public static void Add(int points){
    	score = score + points;
}

public static void Minus(int points){
    	score = score - points;
}

public static void Lap(int points){
    	lapCount = lapCount + points;

        if(!PlayerPrefs.HasKey("FullLap"))
            PlayerPrefs.SetInt("FullLap", 1);

        // Laps are added by points, so TrackMaster is granted once lapCount passes 4, for example
        // on the fifth single-lap call. Each key is written only once.
        if(lapCount > 4){

            if(!PlayerPrefs.HasKey("TrackMaster"))
                PlayerPrefs.SetInt("TrackMaster", 1);


    	}

}

public static void Reset(){
    	score = 0;
    	zombiescore = 0;
    	civilianscore = 0;
    	newRecord = false;
}

public static void CrashCounter(){
    	
    	// With crashInterval 13 and a count of 0, the 13th call raises crashCount to 13 and sets
    	// adTime, and the 14th resets it to 0, so adTime comes once every 14 calls.
    	if(crashCount < crashInterval){
    		crashCount++;
    	}else{
    		crashCount = 0;
    	}
    	
    	if(crashCount == crashInterval) adTime = true;
}

public static void ReturnNormal(){
	Time.timeScale = 1f;
	godmode = false;
	poisoned = false;
	bullettime = false;
}

public static void BulletTime(float dur){
	duration = dur;
	bullettime = true;

	// Time.timeScale is global. ReturnNormal restores it to 1.
	Time.timeScale = 0.1f;

}

public static void Godmode(float dur){
	duration = dur;
	godmode = true;
}

public static void Poison(float dur){
	duration = dur;
	poisoned = true;
}

}
