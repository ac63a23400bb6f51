/*
 * Adds up the stored times for nineteen levels into one total and saves it under global_time, also
 * in DataManager when it exists. It then asks components on this GameObject to submit all scores.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sumUpGlobalTime : MonoBehaviour {
	
	public float summa;
	public string niceTime;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		// Restores normal speed in case the previous scene ended paused or slowed.
		Time.timeScale = 1;

		// GetFloat returns 0 for a missing key, so unplayed levels add nothing to the sum.
		summa = 	PlayerPrefs.GetFloat("mall_time") + PlayerPrefs.GetFloat ("suburbia_time") + PlayerPrefs.GetFloat ("cemetery_time") + PlayerPrefs.GetFloat ("highway_time") + PlayerPrefs.GetFloat ("square_time") + PlayerPrefs.GetFloat ("oldtown_time") + PlayerPrefs.GetFloat ("desert_time") + PlayerPrefs.GetFloat ("arena_time") + PlayerPrefs.GetFloat ("airport_time")+ PlayerPrefs.GetFloat ("beach_time")+ PlayerPrefs.GetFloat ("hockey_time")+ PlayerPrefs.GetFloat ("finland_time")+ PlayerPrefs.GetFloat ("trailerpark_time")+ PlayerPrefs.GetFloat ("launchsite_time")+ PlayerPrefs.GetFloat ("moon_time")+ PlayerPrefs.GetFloat ("rallycross_time")+ PlayerPrefs.GetFloat ("lakeside_time")+ PlayerPrefs.GetFloat ("forest_time")+ PlayerPrefs.GetFloat ("aftermath_time");

		PlayerPrefs.SetFloat ("global_time", summa);
        if (DataManager.Instance != null)
            DataManager.Instance.SetHighscore("global_time", summa);

        yield return StartCoroutine(PushScores());
	}

	public virtual IEnumerator PushScores () {
        // DontRequireReceiver lets this pass silently when no component handles SubmitAllScores.
        gameObject.SendMessage("SubmitAllScores", SendMessageOptions.DontRequireReceiver);

        yield return null;
	}

    public virtual void PlayerName()
    {
    }

    public virtual void Scoret()
    {
    }

    public virtual void Main() {}
}
