using UnityEngine;

/// <summary>
/// Shows a localized "tap screen to restart" text while a restart flag in Score is set. With
/// useTimer it appears only after delay seconds, and without it at once. During a manual restart it
/// is replaced by the localized "restarting" text.
/// </summary>
public class restartGUIText : MonoBehaviour {
	
	public TextMesh teksti;
	
	private float timerStartTime;
	private float delay;
	
	private float timerEndTime;
	public bool useTimer;
	
	private bool timerStarted;
	
	void Awake() {
		delay = 3; timerEndTime = 2;
	}
	
	void Start () {
		timerStarted = false;
		gameObject.GetComponent<Renderer>().enabled = false;
		if (!teksti) teksti = gameObject.GetComponent<TextMesh>();
		// The table is indexed by the saved Language number and then by the English key; appending
		// "" turns the entry into a string.
		teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["TAP SCREEN TO RESTART"]+"";
	}
	
	void Update () {
		
		if (Score.restart || Score.manualRestart) {
			if (!timerStarted) { 
				timerStarted = true; // Start timer only once.
				// Real time since startup keeps the 3-second delay running even when
				// Time.timeScale is 0. timerStarted is never cleared, so if the flags drop and
				// rise again, the old end time is reused and the text shows at once.
				timerEndTime = Time.realtimeSinceStartup + delay;
			}
			
			if (useTimer) {
				if (Time.realtimeSinceStartup > timerEndTime) {
					gameObject.GetComponent<Renderer>().enabled = true; 
				}
			}
			
			else { gameObject.GetComponent<Renderer>().enabled = true; }
			
		}
		
		else { gameObject.GetComponent<Renderer>().enabled = false; }
		
		if (Score.manualRestart) { teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["RESTARTING"]+"..."; }
		
	}
}
