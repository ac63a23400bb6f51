using UnityEngine;
using Xunit;

// The game's own code over the Play Games and Mobile Ads stand-ins.
[Collection("Engine")]
public class ServiceTests : EngineTest
{
    [Fact]
    public void WatchedRewardedVideoPaysTheLottery()
    {
        // MyAdLoader makes the AdManager from its prefab; its Start loads the rewarded video.
        PlayerPrefs.SetInt("totalMoney", 100);
        GameObject prefab = Engine.NewObject("AdManager", true);
        prefab.AddComponent<AdManager>();
        Add<MyAdLoader>("adLoader").adManager = prefab;
        Engine.Frames(2);
        Assert.True(AdManager.Instance.getRewardBasedVideoStatus());

        AdManager.Instance.NaytaRewardBasedVideo();

        Assert.Contains(PlayerPrefs.GetInt("totalMoney"), new[] { 3100, 5100, 7600 });
        Assert.False(AdManager.Instance.getRewardBasedVideoStatus());
    }

    [Fact]
    public void LoadedRankRecordsHowFarThePlayerMoved()
    {
        // The player was 4th last time; with a score on the board the rank now loads as 1st.
        PlayerPrefs.SetInt("pakoforever_best_time_previousRank", 4);
        GPManager gp = Add<GPManager>("GPManager");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Registered"));

        gp.ReportScore(Seldetec.Strings.ConvertToID("mall_time"), 61000);
        gp.LoadRank("mall_time");
        Assert.Equal(3, PlayerPrefs.GetInt("RankMovement"));
        Assert.Equal(1, PlayerPrefs.GetInt("pakoforever_best_time_previousRank"));

        // Signed out, nothing loads: the movement is cleared and the stored rank stays.
        gp.SignOut();
        gp.LoadRank("mall_time");
        Assert.Equal(0, PlayerPrefs.GetInt("RankMovement"));
        Assert.Equal(1, PlayerPrefs.GetInt("pakoforever_best_time_previousRank"));
    }
}
