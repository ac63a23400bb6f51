/*
 * Keeps one persistent Google Play Games manager that signs in, saves and loads one named cloud
 * save, reports scores and achievement progress, and fetches the player's leaderboard rank. Start
 * activates the platform with saved games enabled and starts authentication if needed; every
 * sign-in path records the outcome in the "Registered" pref as 1 or 0. Cloud saves carry the
 * "MySaves" pref string as UTF-8 bytes: SaveToCloud and LoadFromCloud open the same save, and the
 * shared m_saving flag tells SavedGameOpened whether to commit or read. Rank and rank movement go
 * back to other code through PlayerPrefs, while completed achievements are cached in
 * loadedAchievements for IsAchievementComplete.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

using System;
using System.Text;

public class GPManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later copies destroy themselves in Awake.
    /// </summary>
    public static GPManager Instance;

    /// <summary>
    /// Name of the single cloud save that SaveToCloud and LoadFromCloud both open.
    /// </summary>
    static string m_saveName = "pakoforever";

    /// <summary>
    /// Replaced by a fresh leaderboard in each LoadRank call; DidLoadLeaderboard reads the scores
    /// loaded into it.
    /// </summary>
    public ILeaderboard leaderboardi = Social.CreateLeaderboard();

    public IAchievement achievementti = Social.CreateAchievement();
    /// <summary>
    /// Last stored rank, read in LoadRank before the request so DidLoadLeaderboard can compare it
    /// with the new rank.
    /// </summary>
    int previousRank = 0;

    public static string scoret;
    /// <summary>
    /// PlayerPrefs key for the rank text shown for the current level; LoadRank rewrites it from the
    /// level name.
    /// </summary>
    string strRankCode = "pakoforever_best_time_rank";
    /// <summary>
    /// PlayerPrefs key for the last rank; it is the same for every level.
    /// </summary>
    string strPrevRankCode = "pakoforever_best_time_previousRank";

    string debugMsg = "hello";

    /// <summary>
    /// True when the pending open should write, false when it should read.
    /// </summary>
    bool m_saving;
    bool busy = false;
    bool mWaitingForAuth = false;
    /// <summary>
    /// Filled only by a non-empty achievement load; while null, IsAchievementComplete returns false
    /// for every ID.
    /// </summary>
    private IAchievement[] loadedAchievements;

    public void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // A second copy, for example one that comes from reloading a scene, destroys its own
            // object, so Instance keeps pointing at the first.
            if (Instance != this)
            {
                MyDebug.Log("<color=#ff8800>Removing extra GPM</color>");
                Destroy(gameObject);
            }
        }

        DontDestroyOnLoad(gameObject);
    }
    #region start()
    public void Start()
    {
        MyDebug.Log("singleton starttaa");
        debugMsg = "singleton starttaa";
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        // The configuration must be set before Activate makes Play Games the Social.Active
        // platform; the later casts to PlayGamesPlatform depend on that.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();






        if (!IsUserAuthenticated())
        {
            // Marked 0 first; ProcessAuthentication rewrites it once the sign-in result arrives.
            PlayerPrefs.SetInt("Registered", 0);
            Social.localUser.Authenticate(ProcessAuthentication);
        }
        else
        {
            PlayerPrefs.SetInt("Registered", 1);
        }
    }
    #endregion

    // Checks the cloud for saved data.  
    void CheckCloudData(byte[] cloudData)
    {
        if (cloudData == null)
        {
            MyDebug.Log("No cloudData saved yet...");
            return;
        }

        MyDebug.Log("Decoding cloudData from bytes.");
        string cloud = FromBytes(cloudData);


        SaveData cloudSave = new SaveData();
        // The decoded string is parsed into SaveData. Cars are counted only when both the save and
        // its cars map are non-null.
        cloudSave = PlayerPrefsSerializer.Load<SaveData>(cloud);
        int count = 0;
        if (cloudSave != null && cloudSave.cars != null)
        {
            foreach (string k in cloudSave.cars.Keys)
            {
                if (cloudSave.cars[k].unlocked)
                {                    count++;                }
            }
        }
    }

    // Actually process the cloudData from the cloud.
    void ProcessCloudData(byte[] cloudData)
    {
        if (cloudData == null)
        {
            MyDebug.Log("No data saved to the cloud yet...");
            return;
        }
        MyDebug.Log("Decoding cloud data from bytes.");
        string cloud = FromBytes(cloudData);
       


        MyDebug.Log("Merging with existing game progress.");
        // The decoded string goes to MergeWith, which decides whether it replaces the local save.
        MergeWith(cloud);
    }

    // Loads the saved settings from the cloud.  This
    // must be called after the user is authenticated.
    public void LoadFromCloud()
    {
        MyDebug.Log("Loading game progress from the cloud.");

        if (IsUserAuthenticated())
        {
            // Cleared before opening so SavedGameOpened reads instead of writing; the callback
            // clears it again, as a save may have set it in between.
            m_saving = false;

            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                m_saveName,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                (status, game) => { m_saving = false; SavedGameOpened(status, game); });
        }
        else
        {
            MyDebug.Log("cant load, user not authenticated!");

        }
    }

    public void SaveToCloud()
    {
        if (IsUserAuthenticated())
        {
            // Set before opening, and again in the callback, because SavedGameOpened checks this
            // flag to choose between writing and reading.
            m_saving = true;

            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                m_saveName,
                DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                (status, game) => { m_saving = true; SavedGameOpened(status, game); });
        }
        else
        {
            MyDebug.Log("Not authenticated!");
        }
    }

    // After the SaveGame is opened, this is the callback,
    // which can either read or write from the SaveGame.
    void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // m_saving is set by the callback of the request that opened the game.
            if (m_saving)
            {
                // ToBytes reads "MySaves" at commit time, so the cloud gets whatever is stored
                // locally at that moment.
                byte[] myData = ToBytes();

                SavedGameMetadataUpdate.Builder builder =
                    new SavedGameMetadataUpdate.Builder();
                // Played time is always 60 seconds and the description is fixed text; the
                // UseLongestPlaytime strategy used when opening compares played time.
                TimeSpan t = TimeSpan.FromSeconds(60);
                SavedGameMetadataUpdate updatedMetadata = builder
                   .WithUpdatedPlayedTime(t)
                   .WithUpdatedDescription(" x cars unlocked")
                   .Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(
                    game, updatedMetadata, myData, SavedGameWritten);
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(
                    game, SavedGameLoaded);
            }
        }
        else
        {
            MyDebug.Log("Error opening game: " + status);
        }
    }

    // This is the callback for when a game is loaded from
    // the saved game service.
    void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            MyDebug.Log("SaveGameLoaded, success=" + status);
            ProcessCloudData(data);
        }
        else
        {
            MyDebug.Log("Error reading game: " + status);
        }
    }

    // This is the callback for when a game is successfully
    // written to the saved game service.
    void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            MyDebug.Log("Game " + game.Description + " written");
        }
        else
        {
            MyDebug.Log("Error saving game: " + status);
        }
    }

    // This merges saved games into our local prefs.
    void MergeWith(string other)
    {
        // Strings of 0 or 1 characters are refused. Anything longer replaces "MySaves" whole, with
        // no field-by-field combining.
        if (other != string.Empty && other.Length > 1)
        {
            PlayerPrefs.SetString("MySaves", other);
        }
        else
        {
            MyDebug.Log("Loaded save string doesn't have any content");
        }

    }

    // Helper function to convert our save data to bytes.
    byte[] ToBytes()
    {
        // UTF-8 matches FromBytes, so a string that is saved and then loaded comes back unchanged.
        byte[] bytes = Encoding.UTF8.GetBytes(PlayerPrefs.GetString("MySaves"));
        return bytes;
    }

    // Helper function to convert bytes to a serialized string.
    string FromBytes(byte[] bytes)
    {
        string text = System.Text.Encoding.UTF8.GetString(bytes);
        return text;
    }



    public void showUI()
    {
        if (IsUserAuthenticated())
        {
            ShowSaveSystemUI();
        }
    }

    void ShowSaveSystemUI()
    {
        // The picker lists at most 3 saves, offers no new slot and allows deletion.
        uint maxNumToDisplay = 3;
        bool allowCreateNew = false;
        bool allowDelete = true;

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (savedGameClient != null)
        {
            savedGameClient.ShowSelectSavedGameUI("Select save",
                maxNumToDisplay,
                allowCreateNew,
                allowDelete,
                OnSavedGameSelected);
        }
        else
        {
            Debug.LogError("Save Game client is null...");
        }
    }
    void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {

        if (status == SelectUIStatus.SavedGameSelected)
        {

            // LoadFromCloud opens the fixed m_saveName and not the game that was picked. The title
            // scene loads at once, without waiting for the read to finish.
            LoadFromCloud();
            MySceneLoader.LoadLevel("title");

        }
        else
        {
            Debug.Log("status != SelectUIStatus.SavedGameSelected");
        }
    }

    // Returns whether or not the user is authenticated.
    public bool IsUserAuthenticated()
    {
        if (Social.localUser.authenticated)
        {
            return true;
        }
        return false;

    }

    public void ShowAchievementUI()
    {
        if (IsUserAuthenticated())
        {
            debugMsg = "ShowAchievementUI";
            Social.ShowAchievementsUI();
        }
    }


    public void GPShowLeaderboardUI()
    {
        if (IsUserAuthenticated())
        {
            debugMsg = "ShowLeaderboardUI";
            Social.ShowLeaderboardUI();
        }
    }



    public void ShowScores(string levelcode)
    {
        if (IsUserAuthenticated())
        {
            debugMsg = "ShowScores on " + levelcode;
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(levelcode);
        }
    }


    // Signs in.
    public void SignIn()
    {
        debugMsg = "Sign in";

        if (IsUserAuthenticated())
        {
            PlayerPrefs.SetInt("Registered", 1);
            return;
        }

        else
        {
            PlayerPrefs.SetInt("Registered", 0);
        }

        // Stays true until the Authenticate callback runs, whatever the result.
        mWaitingForAuth = true;

        debugMsg = "Authenticating...";
        Social.localUser.Authenticate((bool success) =>
        {
            mWaitingForAuth = false;
            if (success)
            {
                PlayerPrefs.SetInt("Registered", 1);
                debugMsg = "Welcome " + Social.localUser.userName + "\n";
            }
            else
            {
                PlayerPrefs.SetInt("Registered", 0);
                debugMsg = "Authentication failed.";
            }
        });
    }

    public void SignOut()
    {
        debugMsg = "Sign out";

        ((PlayGamesPlatform)Social.Active).SignOut();
        PlayerPrefs.SetInt("Registered", 0);
    }

    public string LoadScores(string levelname)
    {

        // Starts with a "levelname:" header line, then adds an auth status line.
        string myScores = levelname + ":\n";
        if (IsUserAuthenticated())
        {
            myScores += "auth ok\n";

            // The callback appends scores to the captured local as they arrive; the returned
            // string holds only what was appended before LoadScores returns.
            Social.LoadScores(levelname, (IScore[] scores) =>
            {
                if (scores.Length > 0)
                {
                    foreach (IScore score in scores)
                    {
                        myScores = myScores + score.userID + " - " + score.formattedValue + "\n";
                    }



                }
                else
                {

                    myScores += "scores fail";
                }
            });
        }
        else
        {

            myScores += "\nauth fail\n";
        }

        debugMsg = myScores;

        return myScores;
    }

    public void ReportScore(string levelcode, long highscore)
    {

        MyDebug.Log("attempt to post to leaderboards. levelcode: " + levelcode + " score: " + highscore);

        if (Social.localUser.authenticated)
        {

            debugMsg = "ReportScore " + levelcode + " " + (int)highscore;

            // The score goes out as a long; the cast to int is used only for the debug text.
            Social.ReportScore(highscore, levelcode, (bool success) =>
            {
                Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                debugMsg = (success ? "Reported score successfully" : "Failed to report score");
            });
        }
    }

    #region Achievements
    public void ReportAchievementProgress(string achievementID, float progressCompleted)
    {
        if (Social.localUser.authenticated)
        {
            // Skips IDs the cache marks complete; before the cache has loaded, every ID is
            // reported.
            if (!IsAchievementComplete(achievementID))
            {
                Social.ReportProgress(achievementID, progressCompleted, (bool success) =>
                {
                    if (success)
                    {
                        // Reloads the cache after a successful report, so the next
                        // IsAchievementComplete sees new completions.
                        LoadAchievements();
                        debugMsg = "Reported progress successfully";
                    }
                    else
                    {
                        debugMsg = "Failed to report progress";
                    }
                });
            }
        }
        else
        {
            debugMsg = "ERROR: user not authenticated";
            Debug.Log("ERROR: user not authenticated");
        }
    }

    public bool IsAchievementComplete(string achievementID)
    {
        if (loadedAchievements != null)
        {
            foreach (IAchievement achievement in loadedAchievements)
            {
                if (achievement.id == achievementID && achievement.completed)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void LoadAchievements()
    {
        debugMsg = "LoadAchievements";
        Social.LoadAchievements(ProcessLoadedAchievements);
    }
    #endregion


    #region Score--------------------

    // Tries to load the players rank on the scoreboard, and update the UI
    public void LoadRank(string levelname)
    {
        // Reset first, so the UI shows no movement unless a load succeeds.
        PlayerPrefs.SetInt("RankMovement", 0);
        debugMsg = "load rank..";
        // For example, "pakoforever_best_time" becomes the key "pakoforever_best_rank".
        strRankCode = levelname.Replace("_time", "_rank");
        strPrevRankCode = "pakoforever_best_time_previousRank";

        // The rank text goes through placeholders: "..." at once, ".." once the user is signed in
        // and the request is sent, and "." if loading fails.
        PlayerPrefs.SetString(strRankCode, "...");


        if (IsUserAuthenticated())
        {

            leaderboardi = Social.CreateLeaderboard();
            // The leaderboard ID comes from the level name through Strings.ConvertToID.
            leaderboardi.id = Seldetec.Strings.ConvertToID(levelname);

            previousRank = PlayerPrefs.GetInt(strPrevRankCode);

            string testi = "..";
            PlayerPrefs.SetString(strRankCode, testi);

            leaderboardi.LoadScores(result => { DidLoadLeaderboard(result); });

        }
    }

    // Actually update the rank when loaded.
    void DidLoadLeaderboard(bool result)
    {
        string rankstring = ".";
        // A failed load has no local score: "." is shown and the stored ranks stay.
        if (!result)
        {
            PlayerPrefs.SetString(strRankCode, rankstring);
            return;
        }
        debugMsg = "Received " + leaderboardi.scores.Length + " scores\n" +
            "player data: " + leaderboardi.localUserScore.formattedValue + " " + leaderboardi.localUserScore.rank;


        // A rank of 0 or less means the player has no rank on this board.
        int currentRank = leaderboardi.localUserScore.rank;

        // A positive difference means the player moved up: a previous rank of 12 and a current
        // rank of 9 store 3. With no earlier rank stored (0), the movement is 0.
        if (previousRank > 0)
        {
            int ero = previousRank - currentRank;
            PlayerPrefs.SetInt("RankMovement", ero);
        }
        else
        {
            PlayerPrefs.SetInt("RankMovement", 0);
        }
        // Stored even when it is 0, so a player without a rank gets no movement on the next load.
        PlayerPrefs.SetInt(strPrevRankCode, currentRank);

        if (currentRank <= 0)
        {
            rankstring = "N/A";
        }
        else
        {
            rankstring = "#" + currentRank;
        }

        PlayerPrefs.SetString(strRankCode, rankstring);


    }

    #endregion

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            // Continue with Play Games Services
            PlayerPrefs.SetInt("Registered", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Registered", 0);
        }
    }

    void ProcessLoadedAchievements(IAchievement[] achievements)
    {

        // An empty result leaves any earlier cache in place and only logs the error.
        if (achievements.Length == 0)
        {
            MyDebug.Log("Error: no achievements found");
            PlayerPrefs.SetString("debugAchievements", "Error: no achievements found");
        }
        else
        {
            loadedAchievements = achievements;
            MyDebug.Log("Got " + loadedAchievements.Length + " achievements");
            PlayerPrefs.SetString("debugAchievements", loadedAchievements.Length + " achievements");

        }
    }
}
