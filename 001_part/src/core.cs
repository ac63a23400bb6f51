/*
 * Sets up each level. Awake resets Enemy and Score, passes the border values to Score, picks
 * Score.alkuMenu from the scene name and applies gravity. Start counts plays in PlayerPrefs and
 * may show an ad. Update watches Score.gameOver and runs the Restart coroutine once per game over.
 * isPaused and unpausing are static flags that buttonScript reads to gate clicks.
 */
using UnityEngine;
using System.Collections;

public class core : MonoBehaviour {
	
	public Vector3 gravity = new Vector3(0, -15, 0);
	public static float playerSpeed = 5;
	public static float enemySpeed = 16;
	public static bool isPaused;
	public int top = 280;
	public int bottom = -280;
	public int left = -280;
	public int right = 280;

	bool restarted;

	public static bool unpausing = false;

	void Awake() {

		Enemy.Reset();
		
		Application.targetFrameRate = 60;
		
		// Score is static and keeps its values across scenes, so both calls run on every level
		// load: Reset clears the scores, and Start clears the flags and counters.
		Score.Reset();
		Score.Start();
		Score.Borders(top, bottom, left, right);
		
		if(MySceneLoader.loadedLevelName() == "mall") Score.alkuMenu = 2;
    	else if (MySceneLoader.loadedLevelName() == "suburbia") Score.alkuMenu = 3;
    	else if (MySceneLoader.loadedLevelName() == "cemetery") Score.alkuMenu = 4;
    	else if (MySceneLoader.loadedLevelName() == "highway") Score.alkuMenu = 5;
    	else if (MySceneLoader.loadedLevelName() == "square") Score.alkuMenu = 6;
    	else if (MySceneLoader.loadedLevelName() == "oldtown") Score.alkuMenu = 7;
    	else if (MySceneLoader.loadedLevelName() == "desert") Score.alkuMenu = 8;
    	else if (MySceneLoader.loadedLevelName() == "arena") Score.alkuMenu = 9;
    	else if (MySceneLoader.loadedLevelName() == "airport") Score.alkuMenu = 10;
    	else if (MySceneLoader.loadedLevelName() == "beach") Score.alkuMenu = 11;
    	else if (MySceneLoader.loadedLevelName() == "hockey") Score.alkuMenu = 12;
    	else if (MySceneLoader.loadedLevelName() == "finland") Score.alkuMenu = 13;
    	else if (MySceneLoader.loadedLevelName() == "holiday") Score.alkuMenu = 1;
    	else Score.alkuMenu = 1;
		
		Physics.gravity = gravity;
	}
	
	IEnumerator Start() {

		restarted = false;
    	
		if (AdManager.Instance) AdManager.Instance.LuoBanneri();
		if (AdManager.Instance) AdManager.Instance.PiilotaBanneri();
		
		int lisays = 0;
		
		if(PlayerPrefs.HasKey("PlayCount")){
			lisays = PlayerPrefs.GetInt("PlayCount");
		}

		lisays++;
		PlayerPrefs.SetInt("PlayCount", lisays);

		// From the ninth play on there is a 15% chance of an ad, 40% interstitial and 60% rewarded
		// video, skipped when either flag key is 1. The other 85% clears EkaRundi.
		if(PlayerPrefs.GetInt("PlayCount") > 8){

			if(Random.value < 0.15f){

				if(PlayerPrefs.GetInt("SeldetecPremium") != 1 && PlayerPrefs.GetInt("EkaRundi") != 1){
					if(Random.value < 0.4f)
						AdManager.Instance?.NaytaInterstitiaali();
					else
						AdManager.Instance?.NaytaRewardBasedVideo();				
				}

			}else{
				PlayerPrefs.SetInt("EkaRundi", 0);
			}
		}

		yield return new WaitForSeconds(0.1f);

	}

	void Update() {
    	// restarted stops a new coroutine from starting each frame while gameOver stays true.
    	if (Score.gameOver && !restarted) StartCoroutine(Restart());
	}

	IEnumerator Restart() {
    	
		restarted = true;
		if (AdManager.Instance) AdManager.Instance.NaytaBanneri();
    	
		if(Score.shareScreen){
			yield return new WaitForSeconds(1f);
            Score.shareButtons = true;
            Score.Restart();
        }else{
			yield return new WaitForSeconds(1.5f);
			Score.Restart();
		}

	}
}
