/*
 * Maps a level to its Google Play leaderboard ID and reports that level's time stored in
 * PlayerPrefs through GPManager.ReportScore. SubmitScoreByLevelName gets the level from
 * MySceneLoader.loadedLevelName and appends "_time" to form the PlayerPrefs key. SubmitScore and
 * SubmitScoreById take the full key, such as "mall_time", and use it both for the lookup and for
 * the read. All three share the leaderBoardID field: they reset it, set it from a chain of string
 * comparisons, and submit only if it ends up non-null. The stored float is scaled by 1000, rounded
 * and cast to long before it is submitted.
 */
using UnityEngine;
using System.Collections;

namespace Seldetec
{
// Attach to whatever GameObject you need
public class GpReportScoreHelper : MonoBehaviour
{
	
	/// <summary>
	/// Waits 0.05 seconds with WaitForSeconds and then ends; as a coroutine it runs only when
	/// started through StartCoroutine.
	/// </summary>
	IEnumerator SubmitAllScores()
    {
        yield return new WaitForSeconds(0.05F);
    }
	// This function submits the score by sceneName.
	private string leaderBoardID;
	/// <summary>
	/// Both fields live on the component; each call clears them first, so a name that matches no
	/// branch submits nothing.
	/// </summary>
	private string leaderBoardNAME;
				
	/// <summary>
	/// Works from the loaded scene rather than from an argument: scene "desert" selects
	/// LEADERBOARD_ID_DESERT and reads PlayerPrefs key "desert_time". A stored 83.4567 becomes
	/// about 83456.7 after scaling, which rounds to 83457. PlayerPrefs.GetFloat returns 0 for a key
	/// that was never saved, so a listed scene with no stored time reports 0.
	/// </summary>
	public void SubmitScoreByLevelName()
	{
		// get curent scene name using MySceneLoader
		string currentScene = MySceneLoader.loadedLevelName();
		// Without this reset, a value left by an earlier call on the same component would stay in
		// place, and the new score would go to that earlier board.
		leaderBoardID = leaderBoardNAME = null;
		// These are separate ifs, not else-if, so every comparison runs; the names are distinct,
		// so at most one matches. Matching is exact and case-sensitive, so "Mall" matches nothing.
		// Sixteen scene names are listed.
		if (currentScene == "mall") { 		leaderBoardID = "LEADERBOARD_ID_MALL";	}
		if (currentScene == "suburbia") {	leaderBoardID = "LEADERBOARD_ID_SUBURBIA";	}
		if (currentScene == "cemetery") {	leaderBoardID = "LEADERBOARD_ID_CEMETERY";	}
		if (currentScene == "highway") {	leaderBoardID = "LEADERBOARD_ID_HIGHWAY";	}
		if (currentScene == "square") {		leaderBoardID = "LEADERBOARD_ID_SQUARE";	}
		if (currentScene == "oldtown") {	leaderBoardID = "LEADERBOARD_ID_OLDTOWN";	}
		if (currentScene == "desert") {		leaderBoardID = "LEADERBOARD_ID_DESERT";	}
		if (currentScene == "arena") {		leaderBoardID = "LEADERBOARD_ID_ARENA";	}
		if (currentScene == "airport") {	leaderBoardID = "LEADERBOARD_ID_AIRPORT";	}
		if (currentScene == "beach") {		leaderBoardID = "LEADERBOARD_ID_BEACH";	}
		if (currentScene == "hockey") {		leaderBoardID = "LEADERBOARD_ID_HOCKEY";	}
		if (currentScene == "finland") {	leaderBoardID = "LEADERBOARD_ID_FINLAND";	}
		if (currentScene == "trailerpark") {leaderBoardID = "LEADERBOARD_ID_TRAILERPARK";	}
		if (currentScene == "launchsite") { leaderBoardID = "LEADERBOARD_ID_LAUNCHSITE";	}
		if (currentScene == "moon") { 		leaderBoardID = "LEADERBOARD_ID_MOON";	}
		if (currentScene == "global") { 	leaderBoardID = "LEADERBOARD_ID_GLOBAL";	}
	  
		
		// Fills leaderBoardNAME for the same sixteen scenes; the submission below reads only
		// leaderBoardID.
		if (currentScene == "mall") { 		leaderBoardNAME = "leaderboard_mall";	}
		if (currentScene == "suburbia") {	leaderBoardNAME = "leaderboard_suburbia";}
		if (currentScene == "cemetery") {	leaderBoardNAME = "leaderboard_cemetery";}
		if (currentScene == "highway") {	leaderBoardNAME = "leaderboard_highway";}
		if (currentScene == "square") {		leaderBoardNAME = "leaderboard_square";	}
		if (currentScene == "oldtown") {	leaderBoardNAME = "leaderboard_oldtown";}
		if (currentScene == "desert") {		leaderBoardNAME = "leaderboard_desert";	}
		if (currentScene == "arena") {		leaderBoardNAME = "leaderboard_arena";	}
		if (currentScene == "airport") {	leaderBoardNAME = "leaderboard_airport";}
		if (currentScene == "beach") {		leaderBoardNAME = "leaderboard_beach";	}
		if (currentScene == "hockey") {		leaderBoardNAME = "leaderboard_hockey";	}
		if (currentScene == "finland") {	leaderBoardNAME = "leaderboard_finland";}
		if (currentScene == "trailerpark") {leaderBoardNAME = "leaderboard_trailerpark";}
		if (currentScene == "launchsite") { leaderBoardNAME = "leaderboard_launchsite";	}
		if (currentScene == "moon") { 		leaderBoardNAME = "leaderboard_moon";}
		if (currentScene == "global") { 	leaderBoardNAME = "leaderboard_global";	}
	  
	  
		// get corresponding PlayerPrefs score
		string LEVEL_TIME = currentScene + "_time";
		
		// not sure if Round is necessary, PlayerPrefs.GetFloat 
		// is giving back super, super long float numbers ...
		long score       = (long)Mathf.Round( (PlayerPrefs.GetFloat(LEVEL_TIME) * 1000.0f));
		
		// this submits the score to Google Play
		if (leaderBoardID != null) GPManager.Instance.ReportScore(leaderBoardID, score);
	}
	/// <summary>
	/// Takes a full PlayerPrefs key instead of a scene name and reads the score from that key as
	/// given, with no suffix added. Its table has seventeen keys: the sixteen level keys plus
	/// "lap_time". A key outside the table still has its float read, but nothing is reported.
	/// </summary>
	private void SubmitScore(string LEADERBOARD_NAME)
	{
	// Both shared fields are reset here too, because this method writes the same component fields
	// as the other two methods.
	leaderBoardID = leaderBoardNAME = null;
	if (LEADERBOARD_NAME == "mall_time") { 		leaderBoardID = "LEADERBOARD_ID_MALL";	}
		if (LEADERBOARD_NAME == "suburbia_time") {	leaderBoardID = "LEADERBOARD_ID_SUBURBIA";	}
		if (LEADERBOARD_NAME == "cemetery_time") {	leaderBoardID = "LEADERBOARD_ID_CEMETERY";	}
		if (LEADERBOARD_NAME == "highway_time") {	leaderBoardID = "LEADERBOARD_ID_HIGHWAY";	}
		if (LEADERBOARD_NAME == "square_time") {		leaderBoardID = "LEADERBOARD_ID_SQUARE";	}
		if (LEADERBOARD_NAME == "oldtown_time") {	leaderBoardID = "LEADERBOARD_ID_OLDTOWN";	}
		if (LEADERBOARD_NAME == "desert_time") {		leaderBoardID = "LEADERBOARD_ID_DESERT";	}
		if (LEADERBOARD_NAME == "arena_time") {		leaderBoardID = "LEADERBOARD_ID_ARENA";	}
		if (LEADERBOARD_NAME == "airport_time") {	leaderBoardID = "LEADERBOARD_ID_AIRPORT";	}
		if (LEADERBOARD_NAME == "global_time") {	leaderBoardID = "LEADERBOARD_ID_GLOBAL";	}
		// Only the key-based methods accept "lap_time"; Strings.ConvertToID uses "fastestlap_time"
		// for the same ID, so a key that works there finds nothing here.
		if (LEADERBOARD_NAME == "lap_time") {		leaderBoardID = "LEADERBOARD_ID_FASTEST_LAP";	}
		if (LEADERBOARD_NAME == "beach_time") {		leaderBoardID = "LEADERBOARD_ID_BEACH";	}
		if (LEADERBOARD_NAME == "hockey_time") {		leaderBoardID = "LEADERBOARD_ID_HOCKEY";	}
		if (LEADERBOARD_NAME == "finland_time") {	leaderBoardID = "LEADERBOARD_ID_FINLAND";	}
		if (LEADERBOARD_NAME == "trailerpark_time") {leaderBoardID = "LEADERBOARD_ID_TRAILERPARK";	}
		if (LEADERBOARD_NAME == "launchsite_time") { leaderBoardID = "LEADERBOARD_ID_LAUNCHSITE";	}
		if (LEADERBOARD_NAME == "moon_time") {		leaderBoardID = "LEADERBOARD_ID_MOON";	}
		
		
		if (LEADERBOARD_NAME == "mall_time") { 		leaderBoardNAME = "leaderboard_mall";	}
		if (LEADERBOARD_NAME == "suburbia_time") {	leaderBoardNAME = "leaderboard_suburbia";}
		if (LEADERBOARD_NAME == "cemetery_time") {	leaderBoardNAME = "leaderboard_cemetery";}
		if (LEADERBOARD_NAME == "highway_time") {	leaderBoardNAME = "leaderboard_highway";}
		if (LEADERBOARD_NAME == "square_time") {		leaderBoardNAME = "leaderboard_square";	}
		if (LEADERBOARD_NAME == "oldtown_time") {	leaderBoardNAME = "leaderboard_oldtown";}
		if (LEADERBOARD_NAME == "desert_time") {		leaderBoardNAME = "leaderboard_desert";	}
		if (LEADERBOARD_NAME == "arena_time") {		leaderBoardNAME = "leaderboard_arena";	}
		if (LEADERBOARD_NAME == "airport_time") {	leaderBoardNAME = "leaderboard_airport";}
		if (LEADERBOARD_NAME == "global_time") {	leaderBoardNAME = "leaderboard_global";	}
		if (LEADERBOARD_NAME == "lap_time") {		leaderBoardNAME = "leaderboard_fastest_lap";}
		
		if (LEADERBOARD_NAME == "beach_time") {	leaderBoardNAME = "leaderboard_beach";	}
		if (LEADERBOARD_NAME == "hockey_time") {	leaderBoardNAME = "leaderboard_hockey";	}
		if (LEADERBOARD_NAME == "finland_time") {leaderBoardNAME = "leaderboard_finland";	}
		if (LEADERBOARD_NAME == "trailerpark_time") {leaderBoardNAME = "leaderboard_trailerpark";	}
		if (LEADERBOARD_NAME == "launchsite_time") { leaderBoardNAME = "leaderboard_launchsite";	}
		if (LEADERBOARD_NAME == "moon_time") { 		leaderBoardNAME = "leaderboard_moon";	}
	  
	  
	  
	  // get corresponding PlayerPrefs score
	
	// not sure if Round is necessary, PlayerPrefs.GetFloat 
	// is giving back super, super long float numbers ...
	long score       = (long)Mathf.Round( (PlayerPrefs.GetFloat(LEADERBOARD_NAME) * 1000.0f));
	
	// this submits the score to Google Play
	if (leaderBoardID != null) GPManager.Instance.ReportScore(leaderBoardID, score);
	}
	
	/// <summary>
	/// Uses the same ID table as SubmitScore but resets and sets only leaderBoardID, so
	/// leaderBoardNAME keeps whatever an earlier call left in it. Example: "moon_time" holding 12.5
	/// reports 12500 to LEADERBOARD_ID_MOON.
	/// </summary>
	private void SubmitScoreById(string LEADERBOARD_NAME)
	{
		leaderBoardID = null;
		if (LEADERBOARD_NAME == "mall_time") { 		leaderBoardID = "LEADERBOARD_ID_MALL";	}
		if (LEADERBOARD_NAME == "suburbia_time") {	leaderBoardID = "LEADERBOARD_ID_SUBURBIA";	}
		if (LEADERBOARD_NAME == "cemetery_time") {	leaderBoardID = "LEADERBOARD_ID_CEMETERY";	}
		if (LEADERBOARD_NAME == "highway_time") {	leaderBoardID = "LEADERBOARD_ID_HIGHWAY";	}
		if (LEADERBOARD_NAME == "square_time") {		leaderBoardID = "LEADERBOARD_ID_SQUARE";	}
		if (LEADERBOARD_NAME == "oldtown_time") {	leaderBoardID = "LEADERBOARD_ID_OLDTOWN";	}
		if (LEADERBOARD_NAME == "desert_time") {		leaderBoardID = "LEADERBOARD_ID_DESERT";	}
		if (LEADERBOARD_NAME == "arena_time") {		leaderBoardID = "LEADERBOARD_ID_ARENA";	}
		if (LEADERBOARD_NAME == "airport_time") {	leaderBoardID = "LEADERBOARD_ID_AIRPORT";	}
		if (LEADERBOARD_NAME == "global_time") {	leaderBoardID = "LEADERBOARD_ID_GLOBAL";	}
		if (LEADERBOARD_NAME == "lap_time") {		leaderBoardID = "LEADERBOARD_ID_FASTEST_LAP";	}
		if (LEADERBOARD_NAME == "beach_time") {		leaderBoardID = "LEADERBOARD_ID_BEACH";	}
		if (LEADERBOARD_NAME == "hockey_time") {		leaderBoardID = "LEADERBOARD_ID_HOCKEY";	}
		if (LEADERBOARD_NAME == "finland_time") {	leaderBoardID = "LEADERBOARD_ID_FINLAND";	}
		if (LEADERBOARD_NAME == "trailerpark_time") {leaderBoardID = "LEADERBOARD_ID_TRAILERPARK";	}
		if (LEADERBOARD_NAME == "launchsite_time") { leaderBoardID = "LEADERBOARD_ID_LAUNCHSITE";	}
		if (LEADERBOARD_NAME == "moon_time") {		leaderBoardID = "LEADERBOARD_ID_MOON";	}
	  
	  // get corresponding PlayerPrefs score
	
	// not sure if Round is necessary, PlayerPrefs.GetFloat 
	// is giving back super, super long float numbers ...
	long score       = (long)Mathf.Round( (PlayerPrefs.GetFloat(LEADERBOARD_NAME) * 1000.0f));
	
	// this submits the score to Google Play
	if (leaderBoardID != null) GPManager.Instance.ReportScore(leaderBoardID, score);
	}
	
}
}
