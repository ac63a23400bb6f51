/*
 * Translates game-side names into ID strings for Google Play services. ConvertToID maps a
 * leaderboard key like "mall_time" to a leaderboard ID, and GetAchievementID maps a name like
 * "achievement_muscle" to an achievement ID. Both walk a chain of independent exact string
 * comparisons and return string.Empty, not null, when nothing matches. Buy.Product passes
 * GetAchievementID's result to GPManager.ReportAchievementProgress with progress 100.
 */
using UnityEngine;
   
namespace Seldetec
{
/// <summary>
/// Holds no state: each call builds its answer only from its argument and the fixed tables in the
/// method.
/// </summary>
public static class Strings
{
	/// <summary>
	/// Accepts eighteen keys. Its list differs from GpReportScoreHelper's key tables: it has
	/// "fastestlap_time" where that helper has "lap_time", and it has "mostlaps_time", which
	/// neither helper maps.
	/// </summary>
	public static string ConvertToID(string boardName)  
	{
	  
	  // ******************************
	  // LEADERBOARDS
	  // ******************************
		string id = string.Empty;
		// Every if runs, even after a match; the names are distinct, so at most one assigns.
		// Comparison is exact and case-sensitive. A null boardName matches none of them and
		// returns string.Empty without throwing.
		if (boardName == "mall_time") { 		id = "LEADERBOARD_ID_MALL";	}
		if (boardName == "suburbia_time") {	id = "LEADERBOARD_ID_SUBURBIA";	}
		if (boardName == "cemetery_time") {	id = "LEADERBOARD_ID_CEMETERY";	}
		if (boardName == "highway_time") {	id = "LEADERBOARD_ID_HIGHWAY";	}
		if (boardName == "square_time") {	id = "LEADERBOARD_ID_SQUARE";	}
		if (boardName == "oldtown_time") {	id = "LEADERBOARD_ID_OLDTOWN";	}
		if (boardName == "desert_time") {	id = "LEADERBOARD_ID_DESERT";	}
		if (boardName == "arena_time") {	id = "LEADERBOARD_ID_ARENA";	}
		if (boardName == "airport_time") {	id = "LEADERBOARD_ID_AIRPORT";	}
		// These two keys are the only ones here whose prefix is not a scene name used by the
		// helper classes.
		if (boardName == "fastestlap_time") {	id = "LEADERBOARD_ID_FASTEST_LAP";	}
		if (boardName == "mostlaps_time") {	id = "LEADERBOARD_ID_MOST_LAPS";	}
		if (boardName == "beach_time") {	id = "LEADERBOARD_ID_BEACH";	}
		if (boardName == "hockey_time") {	id = "LEADERBOARD_ID_HOCKEY";	}
		if (boardName == "finland_time") {	id = "LEADERBOARD_ID_FINLAND";	}
		if (boardName == "trailerpark_time") { id = "LEADERBOARD_ID_TRAILERPARK";	}
		if (boardName == "launchsite_time") { id = "LEADERBOARD_ID_LAUNCHSITE";	}
		if (boardName == "moon_time") {		id = "LEADERBOARD_ID_MOON";	}
		if (boardName == "global_time") { 	id = "LEADERBOARD_ID_GLOBAL";	}
	  

		// A miss yields string.Empty, which passes a != null test; to detect a miss, a caller must
		// check for an empty string, for example with string.IsNullOrEmpty.
		return id;
	}
	
	/// <summary>
	/// Each entry maps achievement_xxx to ACHIEVEMENT_ID_ followed by the suffix in upper case, but
	/// only the names listed here resolve. achievement_moon_noob fits the pattern but is absent, so
	/// it returns string.Empty. A new name passed to Buy.Product therefore needs its own line here.
	/// </summary>
	public static string GetAchievementID(string achievementName)  
	{
	  
	  // returns Google achievement ID based on our achievement ID string
		string id = string.Empty;
		
		// achievements
		if (achievementName == "achievement_officer_down") { id = "ACHIEVEMENT_ID_OFFICER_DOWN";	}
		// The per-level noob, pro and survivalist entries cover mall, suburbia, cemetery, highway
		// and square here; oldtown, desert, arena and airport follow later in the method.
		if (achievementName == "achievement_mall_noob") { id = "ACHIEVEMENT_ID_MALL_NOOB";	}
		if (achievementName == "achievement_suburbia_noob") { id = "ACHIEVEMENT_ID_SUBURBIA_NOOB";	}
		if (achievementName == "achievement_cemetery_noob") { id = "ACHIEVEMENT_ID_CEMETERY_NOOB";	}
		if (achievementName == "achievement_highway_noob") { id = "ACHIEVEMENT_ID_HIGHWAY_NOOB";	}
		if (achievementName == "achievement_square_noob") { id = "ACHIEVEMENT_ID_SQUARE_NOOB";	}
		if (achievementName == "achievement_mall_pro") { id = "ACHIEVEMENT_ID_MALL_PRO";	}
		if (achievementName == "achievement_suburbia_pro") { id = "ACHIEVEMENT_ID_SUBURBIA_PRO";	}
		if (achievementName == "achievement_cemetery_pro") { id = "ACHIEVEMENT_ID_CEMETERY_PRO";	}
		if (achievementName == "achievement_highway_pro") { id = "ACHIEVEMENT_ID_HIGHWAY_PRO";	}
		if (achievementName == "achievement_square_pro") { id = "ACHIEVEMENT_ID_SQUARE_PRO";	}
		if (achievementName == "achievement_mall_survivalist") { id = "ACHIEVEMENT_ID_MALL_SURVIVALIST";	}
		if (achievementName == "achievement_suburbia_survivalist") { id = "ACHIEVEMENT_ID_SUBURBIA_SURVIVALIST";	}
		if (achievementName == "achievement_cemetery_survivalist") { id = "ACHIEVEMENT_ID_CEMETERY_SURVIVALIST";	}
		if (achievementName == "achievement_highway_survivalist") { id = "ACHIEVEMENT_ID_HIGHWAY_SURVIVALIST";	}
		if (achievementName == "achievement_square_survivalist") { id = "ACHIEVEMENT_ID_SQUARE_SURVIVALIST";	}
		// achievement_zombie_splasher_10000 and achievement_zombie_splasher_10_000 further down
		// are different strings with different IDs; callers must send the exact spelling they
		// mean.
		if (achievementName == "achievement_zombie_splasher_100") { id = "ACHIEVEMENT_ID_ZOMBIE_SPLASHER_100";	}
		if (achievementName == "achievement_zombie_splasher_1000") { id = "ACHIEVEMENT_ID_ZOMBIE_SPLASHER_1000";	}
		if (achievementName == "achievement_zombie_splasher_10000") { id = "ACHIEVEMENT_ID_ZOMBIE_SPLASHER_10000";	}
		if (achievementName == "achievement_never_forget") { id = "ACHIEVEMENT_ID_NEVER_FORGET";	}
		if (achievementName == "achievement_6__1") { id = "ACHIEVEMENT_ID_6__1";	}
		if (achievementName == "achievement_zombie_splasher_10_000") { id = "ACHIEVEMENT_ID_ZOMBIE_SPLASHER_10_000";	}
		if (achievementName == "achievement_muscle") { id = "ACHIEVEMENT_ID_MUSCLE";	}
		if (achievementName == "achievement_hearse") { id = "ACHIEVEMENT_ID_HEARSE";	}
		if (achievementName == "achievement_groovebus") { id = "ACHIEVEMENT_ID_GROOVEBUS";	}
		if (achievementName == "achievement_rickshaw") { id = "ACHIEVEMENT_ID_RICKSHAW";	}
		if (achievementName == "achievement_van") { id = "ACHIEVEMENT_ID_VAN";	}
		if (achievementName == "achievement_wagon") { id = "ACHIEVEMENT_ID_WAGON";	}
		if (achievementName == "achievement_rv") { id = "ACHIEVEMENT_ID_RV";	}
		if (achievementName == "achievement_sedan") { id = "ACHIEVEMENT_ID_SEDAN";	}
		if (achievementName == "achievement_rally") { id = "ACHIEVEMENT_ID_RALLY";	}
		if (achievementName == "achievement_pickup") { id = "ACHIEVEMENT_ID_PICKUP";	}
		if (achievementName == "achievement_dummy") { id = "ACHIEVEMENT_ID_DUMMY";	}
		if (achievementName == "achievement_truck") { id = "ACHIEVEMENT_ID_TRUCK";	}
		if (achievementName == "achievement_bus") { id = "ACHIEVEMENT_ID_BUS";	}
		if (achievementName == "achievement_trolley") { id = "ACHIEVEMENT_ID_TROLLEY";	}
		if (achievementName == "achievement_classic") { id = "ACHIEVEMENT_ID_CLASSIC";	}
		if (achievementName == "achievement_plane") { id = "ACHIEVEMENT_ID_PLANE";	}
		if (achievementName == "achievement_bulldozer") { id = "ACHIEVEMENT_ID_BULLDOZER";	}
		if (achievementName == "achievement_monster") { id = "ACHIEVEMENT_ID_MONSTER";	}
		if (achievementName == "achievement_police") { id = "ACHIEVEMENT_ID_POLICE";	}
		if (achievementName == "achievement_rgbe") { id = "ACHIEVEMENT_ID_RGBE";	}
		if (achievementName == "achievement_turbo_d") { id = "ACHIEVEMENT_ID_TURBO_D";	}
		if (achievementName == "achievement_super") { id = "ACHIEVEMENT_ID_SUPER";	}
		if (achievementName == "achievement_ice_cleaner") { id = "ACHIEVEMENT_ID_ICE_CLEANER";	}
		if (achievementName == "achievement_scrap") { id = "ACHIEVEMENT_ID_SCRAP";	}
		if (achievementName == "achievement_heavy_van") { id = "ACHIEVEMENT_ID_HEAVY_VAN";	}
		if (achievementName == "achievement_coupe") { id = "ACHIEVEMENT_ID_COUPE";	}
		if (achievementName == "achievement_big_rig") { id = "ACHIEVEMENT_ID_BIG_RIG";	}
		if (achievementName == "achievement_mega") { id = "ACHIEVEMENT_ID_MEGA";	}
		if (achievementName == "achievement_suv") { id = "ACHIEVEMENT_ID_SUV";	}
		if (achievementName == "achievement_bubble") { id = "ACHIEVEMENT_ID_BUBBLE";	}
		if (achievementName == "achievement_atv") { id = "ACHIEVEMENT_ID_ATV";	}
		if (achievementName == "achievement_crossbike") { id = "ACHIEVEMENT_ID_CROSSBIKE";	}
		if (achievementName == "achievement_streetbike") { id = "ACHIEVEMENT_ID_STREETBIKE";	}
		if (achievementName == "achievement_wreck") { id = "ACHIEVEMENT_ID_WRECK";	}
		if (achievementName == "achievement_dune") { id = "ACHIEVEMENT_ID_DUNE";	}
		if (achievementName == "achievement_trike") { id = "ACHIEVEMENT_ID_TRIKE";	}
		// Bare level names run from suburbia to moon, followed by rallycross, lakeside, forest and
		// aftermath; there is no plain achievement_mall or achievement_global entry.
		if (achievementName == "achievement_suburbia") { id = "ACHIEVEMENT_ID_SUBURBIA";	}
		if (achievementName == "achievement_cemetery") { id = "ACHIEVEMENT_ID_CEMETERY";	}
		if (achievementName == "achievement_highway") { id = "ACHIEVEMENT_ID_HIGHWAY";	}
		if (achievementName == "achievement_square") { id = "ACHIEVEMENT_ID_SQUARE";	}
		if (achievementName == "achievement_oldtown") { id = "ACHIEVEMENT_ID_OLDTOWN";	}
		if (achievementName == "achievement_desert") { id = "ACHIEVEMENT_ID_DESERT";	}
		if (achievementName == "achievement_arena") { id = "ACHIEVEMENT_ID_ARENA";	}
		if (achievementName == "achievement_airport") { id = "ACHIEVEMENT_ID_AIRPORT";	}
		if (achievementName == "achievement_beach") { id = "ACHIEVEMENT_ID_BEACH";	}
		if (achievementName == "achievement_hockey") { id = "ACHIEVEMENT_ID_HOCKEY";	}
		if (achievementName == "achievement_finland") { id = "ACHIEVEMENT_ID_FINLAND";	}
		if (achievementName == "achievement_trailerpark") { id = "ACHIEVEMENT_ID_TRAILERPARK";	}
		if (achievementName == "achievement_launchsite") { id = "ACHIEVEMENT_ID_LAUNCHSITE";	}
		if (achievementName == "achievement_moon") { id = "ACHIEVEMENT_ID_MOON";	}
		if (achievementName == "achievement_rallycross") { id = "ACHIEVEMENT_ID_RALLYCROSS";	}
		if (achievementName == "achievement_lakeside") { id = "ACHIEVEMENT_ID_LAKESIDE";	}
		if (achievementName == "achievement_forest") { id = "ACHIEVEMENT_ID_FOREST";	}
		if (achievementName == "achievement_aftermath") { id = "ACHIEVEMENT_ID_AFTERMATH";	}
		if (achievementName == "achievement_blue_collar_hero") { id = "ACHIEVEMENT_ID_BLUE_COLLAR_HERO";	}
		if (achievementName == "achievement_cleptomaniac") { id = "ACHIEVEMENT_ID_CLEPTOMANIAC";	}
		// These noob, pro and survivalist forms for oldtown, desert, arena and airport continue
		// the earlier block for the first five levels.
		if (achievementName == "achievement_oldtown_noob") { id = "ACHIEVEMENT_ID_OLDTOWN_NOOB";	}
		if (achievementName == "achievement_desert_noob") { id = "ACHIEVEMENT_ID_DESERT_NOOB";	}
		if (achievementName == "achievement_arena_noob") { id = "ACHIEVEMENT_ID_ARENA_NOOB";	}
		if (achievementName == "achievement_airport_noob") { id = "ACHIEVEMENT_ID_AIRPORT_NOOB";	}
		if (achievementName == "achievement_oldtown_pro") { id = "ACHIEVEMENT_ID_OLDTOWN_PRO";	}
		if (achievementName == "achievement_desert_pro") { id = "ACHIEVEMENT_ID_DESERT_PRO";	}
		if (achievementName == "achievement_arena_pro") { id = "ACHIEVEMENT_ID_ARENA_PRO";	}
		if (achievementName == "achievement_airport_pro") { id = "ACHIEVEMENT_ID_AIRPORT_PRO";	}
		if (achievementName == "achievement_oldtown_survivalist") { id = "ACHIEVEMENT_ID_OLDTOWN_SURVIVALIST";	}
		if (achievementName == "achievement_desert_survivalist") { id = "ACHIEVEMENT_ID_DESERT_SURVIVALIST";	}
		if (achievementName == "achievement_arena_survivalist") { id = "ACHIEVEMENT_ID_ARENA_SURVIVALIST";	}
		if (achievementName == "achievement_airport_survivalist") { id = "ACHIEVEMENT_ID_AIRPORT_SURVIVALIST";	}
		if (achievementName == "achievement_cheers") { id = "ACHIEVEMENT_ID_CHEERS";	}
		// For beach, hockey, finland and trailerpark only the noob form is listed; their pro or
		// survivalist names fall through to string.Empty.
		if (achievementName == "achievement_beach_noob") { id = "ACHIEVEMENT_ID_BEACH_NOOB";	}
		if (achievementName == "achievement_hockey_noob") { id = "ACHIEVEMENT_ID_HOCKEY_NOOB";	}
		if (achievementName == "achievement_finland_noob") { id = "ACHIEVEMENT_ID_FINLAND_NOOB";	}
		if (achievementName == "achievement_trailerpark_noob") { id = "ACHIEVEMENT_ID_TRAILERPARK_NOOB";	}
		
		// As in ConvertToID, string.Empty comes back when no row matched, including for a null
		// name.
		return id;
	}
}
}
