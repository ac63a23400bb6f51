/*
 * Checks GPManager's link to Social. Sign-in state is mirrored in the "Registered" pref, best
 * times are posted to leaderboards in milliseconds, and ranks are shown. Achievements are reported
 * and turned into car ownership, and MySaves goes to and from a cloud save. SignedIn adds a
 * GPManager and runs one frame. Board and Achieved read results back through Social.LoadScores and
 * Social.LoadAchievements.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// GooglePlayManager joined to GPManager: sign-in, leaderboards, achievements and cloud saves.
[Collection("Engine")]
public class PlayGamesTests : EngineTest
{
    static GPManager SignedIn()
    {
        GPManager gp = Add<GPManager>("GPManager");
        Engine.Frame();
        return gp;
    }

    static string Board(string id)
    {
        string best = "<none>";
        Social.LoadScores(id, scores => { if (scores.Length > 0) best = scores[0].formattedValue; });
        return best;
    }

    /// <summary>
    /// Stays null unless LoadAchievements has called back before returning. Otherwise it lists the
    /// ids of completed achievements.
    /// </summary>
    static string[] Achieved()
    {
        string[] ids = null;
        Social.LoadAchievements(a => ids = a.Where(x => x.completed).Select(x => x.id).ToArray());
        return ids;
    }

    [Fact]
    public void SignInAndOutFollowTheButtonsAndShowInSigned()
    {
        Purchase.isPaused = false;
        GameObject button = Engine.NewObject("signedOnly");
        Renderer shown = button.AddComponent<MeshRenderer>();
        // With nm true, the renderer is expected to show only while signed in.
        button.AddComponent<signed>().nm = true;
        GameObject api = Engine.NewObject("api");
        api.AddComponent<Seldetec.CSharpAPIHelper>();
        api.AddComponent<escape>();
        api.AddComponent<JSUseExample>();
        SignedIn();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
        Assert.True(shown.enabled);

        Input.SetKey("escape", true);
        Engine.Frame();
        Engine.Frame();     // escape then quits: Frames would stop
        Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
        Assert.False(shown.enabled);

        // The "Connect" OnGUI button signs back in. The DisConnectFromPlayService message signs
        // out, and a gpSignIn signs in again on its next frame.
        GUI.Press("Connect");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Registered"));

        api.SendMessage("DisConnectFromPlayService");
        Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
        Add<Seldetec.gpSignIn>("signIn");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    [Fact]
    public void BestTimeReachesTheBoardAndItsRankIsShown()
    {
        SignedIn();
        // 45.5 s is posted as "45500", milliseconds, when the owned stage is started.
        PlayerPrefs.SetFloat("suburbia_time", 45.5f);
        PlayerPrefs.SetInt("suburbiaPurchased", 1);
        Score.currentStage = "suburbia";
        GameObject start = Engine.NewObject("start");
        start.AddComponent<TextMesh>();
        start.AddComponent<buttonStartNew>();
        start.AddComponent<Seldetec.GpReportScoreHelper2>();
        Engine.Frame();
        start.SendMessage("Click");
        Engine.Run(1f);
        Assert.Equal("45500", Board("LEADERBOARD_ID_SUBURBIA"));
        // A level missing from the board table posts nothing, not to the board used before.
        var helper = Add<Seldetec.GpReportScoreHelper2>("helper");
        PlayerPrefs.SetFloat("garage_time", 99f);
        helper.SubmitScoreByLevelName("suburbia");
        helper.SubmitScoreByLevelName("garage");
        Assert.Equal("45500", Board("LEADERBOARD_ID_SUBURBIA"));

        SceneManager.LoadScene("suburbia");
        Engine.Frame();
        // syncScore writes "#1" for the posted suburbia time, and "N/A" for mall, which has no
        // score. showRank then shows the suburbia rank as WORLD RANK.
        Add<Seldetec.syncScore>("sync").leaderboardName = "suburbia_time";
        Add<Seldetec.syncScore>("syncMall").leaderboardName = "mall_time";
        Engine.Frame();
        Assert.Equal("#1", PlayerPrefs.GetString("suburbia_rank"));
        Assert.Equal("N/A", PlayerPrefs.GetString("mall_rank"));
        TextMesh rank = Engine.NewObject("rank").AddComponent<TextMesh>();
        rank.gameObject.AddComponent<showRank>();
        Add<viewLeaderboard>("view").leaderboard = "suburbia_time";
        Engine.Frame();
        Assert.Equal("WORLD RANK: #1", rank.text);

        // Clicking the view button opens the leaderboard UI for suburbia's board id.
        Engine.FindPath("view").SendMessage("Click");
        Engine.Run(0.2f);
        Assert.Contains("show ui: leaderboard LEADERBOARD_ID_SUBURBIA", output);
    }

    [Fact]
    public void AchievementsAreReportedByNameAndCountedForTheBonusCars()
    {
        SceneManager.LoadScene("mall");
        Engine.Frame();
        GPManager gp = SignedIn();
        GameObject car = Engine.NewObject("car");
        car.AddComponent<Rigidbody>().useGravity = false;
        car.AddComponent<carCtrl2>().noSkidmarks = true;
        Engine.Frame();
        // The car at y -10 in mall with Score.time 45 is expected to report MALL_NOOB. The product
        // call reports TRUCK.
        Score.time = 45f;
        car.transform.position = new Vector3(0, -10, 0);
        Engine.Frame();
        Seldetec.Buy.Product("achievement_truck");
        Assert.Contains("ACHIEVEMENT_ID_MALL_NOOB", Achieved());
        Assert.Contains("ACHIEVEMENT_ID_TRUCK", Achieved());

        // Ten of the achievements that stand for cars are earned: TRUCK (7) and PLANE (10), not DUMMY (15).
        for (int i = 0; i < 10; i++) gp.ReportAchievementProgress("YOUR_ACHIEVEMENT_ID_" + i, 100);
        // AchievementHaistelija turns the earned achievements into Purchased prefs on its first
        // frame.
        Add<Seldetec.AchievementHaistelija>("haistelija");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("MUSCLEPurchased"));
        Assert.Equal(1, PlayerPrefs.GetInt("TRUCKPurchased"));
        Assert.Equal(1, PlayerPrefs.GetInt("PLANEPurchased"));
        Assert.Equal(0, PlayerPrefs.GetInt("DUMMYPurchased"));
    }

    [Fact]
    public void CloudSaveIsUploadedAndPickingItRestoresItAndGoesToTheTitle()
    {
        SignedIn();
        // The save button uploads this value. The local value then changes, and loading restores
        // the cloud one and goes to title.
        PlayerPrefs.SetString("MySaves", "cloud progress");
        Add<Seldetec.buttonSave>("save").materials = new Material[0];
        GameObject load = Engine.NewObject("load");
        load.AddComponent<Seldetec.buttonCloudLoad>().materials = new Material[0];
        load.GetComponent<Seldetec.buttonCloudLoad>().teksti = load.AddComponent<TextMesh>();
        Engine.Frame();
        Engine.FindPath("save").SendMessage("Click");

        PlayerPrefs.SetString("MySaves", "local progress");
        load.SendMessage("Click");
        Engine.Frame();
        Assert.Equal("cloud progress", PlayerPrefs.GetString("MySaves"));
        Assert.Contains("scene: title", output);
    }
}
