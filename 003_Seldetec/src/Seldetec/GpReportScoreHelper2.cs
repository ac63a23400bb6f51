/*
 * Reports a level's stored time to its Google Play leaderboard for a caller that passes the level
 * name, instead of reading the current scene. The name picks a leaderboard ID and a label from two
 * parallel tables, and the PlayerPrefs key is the name plus "_time". The stored seconds are scaled
 * by 1000, rounded to a long and passed to GPManager.ReportScore, with Debug.Log output before the
 * lookup and before the report.
 */
using UnityEngine;

namespace Seldetec
{
// Attach to main or custom menu
public class GpReportScoreHelper2 : MonoBehaviour
{
	/// <summary>
	/// If this is still null after the lookup, the name was not in the table, and nothing is sent.
	/// </summary>
	private string leaderBoardID;
	/// <summary>
	/// Read only by the second Debug.Log; for an unlisted name it is null, which string
	/// concatenation prints as nothing.
	/// </summary>
	private string leaderBoardNAME;
	
	// This function submits the score by level name.
	public void SubmitScoreByLevelName(string LEVEL_NAME)
	{
		
		// This is logged before the lookup, so unlisted names also appear in the log.
		Debug.Log("gpHelper2, SUBMIT score " + LEVEL_NAME);
		// A name missing from the table submits nothing.
		leaderBoardID = leaderBoardNAME = null;
		// Example: "beach" selects LEADERBOARD_ID_BEACH and reads "beach_time", and a stored 61.25
		// is reported as 61250.
		if (LEVEL_NAME == "mall") { 		leaderBoardID = "LEADERBOARD_ID_MALL";	}
		if (LEVEL_NAME == "suburbia") {	leaderBoardID = "LEADERBOARD_ID_SUBURBIA";	}
		if (LEVEL_NAME == "cemetery") {	leaderBoardID = "LEADERBOARD_ID_CEMETERY";	}
		if (LEVEL_NAME == "highway") {	leaderBoardID = "LEADERBOARD_ID_HIGHWAY";	}
		if (LEVEL_NAME == "square") {		leaderBoardID = "LEADERBOARD_ID_SQUARE";	}
		if (LEVEL_NAME == "oldtown") {	leaderBoardID = "LEADERBOARD_ID_OLDTOWN";	}
		if (LEVEL_NAME == "desert") {		leaderBoardID = "LEADERBOARD_ID_DESERT";	}
		if (LEVEL_NAME == "arena") {		leaderBoardID = "LEADERBOARD_ID_ARENA";	}
		if (LEVEL_NAME == "airport") {	leaderBoardID = "LEADERBOARD_ID_AIRPORT";	}
		if (LEVEL_NAME == "beach") {		leaderBoardID = "LEADERBOARD_ID_BEACH";	}
		if (LEVEL_NAME == "hockey") {		leaderBoardID = "LEADERBOARD_ID_HOCKEY";	}
		if (LEVEL_NAME == "finland") {	leaderBoardID = "LEADERBOARD_ID_FINLAND";	}
		if (LEVEL_NAME == "trailerpark") {leaderBoardID = "LEADERBOARD_ID_TRAILERPARK";	}
		if (LEVEL_NAME == "launchsite") { leaderBoardID = "LEADERBOARD_ID_LAUNCHSITE";	}
		if (LEVEL_NAME == "moon") { 		leaderBoardID = "LEADERBOARD_ID_MOON";	}
		if (LEVEL_NAME == "global") { 	leaderBoardID = "LEADERBOARD_ID_GLOBAL";	}
	  
		
		if (LEVEL_NAME == "mall") { 		leaderBoardNAME = "leaderboard_mall";	}
		if (LEVEL_NAME == "suburbia") {	leaderBoardNAME = "leaderboard_suburbia";}
		if (LEVEL_NAME == "cemetery") {	leaderBoardNAME = "leaderboard_cemetery";}
		if (LEVEL_NAME == "highway") {	leaderBoardNAME = "leaderboard_highway";}
		if (LEVEL_NAME == "square") {		leaderBoardNAME = "leaderboard_square";	}
		if (LEVEL_NAME == "oldtown") {	leaderBoardNAME = "leaderboard_oldtown";}
		if (LEVEL_NAME == "desert") {		leaderBoardNAME = "leaderboard_desert";	}
		if (LEVEL_NAME == "arena") {		leaderBoardNAME = "leaderboard_arena";	}
		if (LEVEL_NAME == "airport") {	leaderBoardNAME = "leaderboard_airport";}
		if (LEVEL_NAME == "beach") {		leaderBoardNAME = "leaderboard_beach";	}
		if (LEVEL_NAME == "hockey") {		leaderBoardNAME = "leaderboard_hockey";	}
		if (LEVEL_NAME == "finland") {	leaderBoardNAME = "leaderboard_finland";}
		if (LEVEL_NAME == "trailerpark") {leaderBoardNAME = "leaderboard_trailerpark";}
		if (LEVEL_NAME == "launchsite") { leaderBoardNAME = "leaderboard_launchsite";	}
		if (LEVEL_NAME == "moon") { 		leaderBoardNAME = "leaderboard_moon";}
		if (LEVEL_NAME == "global") { 	leaderBoardNAME = "leaderboard_global";	}
	  
	  
		// get corresponding PlayerPrefs score
		string LEVEL_TIME = LEVEL_NAME + "_time";
		
		// not sure if Round is necessary, PlayerPrefs.GetFloat 
		// is giving back super, super long float numbers ...
		long score       = (long)Mathf.Round( (PlayerPrefs.GetFloat(LEVEL_TIME) * 1000.0f));
		
		// this submits the score to Google Play
		Debug.Log("submitting score " + score + " to: " + leaderBoardNAME);
		// The score is computed and logged even when no ID matched; only the report is skipped.
		if (leaderBoardID != null) GPManager.Instance.ReportScore(leaderBoardID, score);
	}
}
}
