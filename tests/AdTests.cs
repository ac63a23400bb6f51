using System.Linq;
using UnityEngine;
using Xunit;

// Mainos joined to AdManager: the level's ad calls and the ad buttons reach the one AdManager.
[Collection("Engine")]
public class AdTests : EngineTest
{
    // A level as the scene holds it: MyAdLoader with the AdManager prefab, GameManager, core and the
    // "+credits" popup; the static run counters start as a fresh app has them.
    TextMesh Level()
    {
        Score.crashCount = 0;
        Score.adTime = false;
        GameObject prefab = Engine.NewObject("AdManager", true);
        prefab.AddComponent<AdManager>();
        Add<MyAdLoader>("adLoader").adManager = prefab;
        Add<GameManager>("GameManager");
        Add<core>("core");
        GameObject popup = Engine.NewObject("gain_money_complete_ad");
        popup.AddComponent<MeshRenderer>();
        TextMesh text = popup.AddComponent<TextMesh>();
        popup.AddComponent<gainAdCredits>();
        return text;
    }

    string LastBanner() { return output.LastOrDefault(l => l.StartsWith("ad: banner")); }

    [Fact]
    public void BannerFollowsTheRunAndEveryThirteenthRestartShowsAPayingInterstitial()
    {
        TextMesh popup = Level();
        Engine.Frames(2);
        Assert.Equal("ad: banner hidden", LastBanner());

        for (int i = 0; i < 13; i++) Score.GameOver();
        Assert.Equal("ad: banner shown", LastBanner());
        Assert.DoesNotContain("ad: interstitial shown", output);

        Engine.Run(2.5f);   // core's restart after 1.5 s, then the popup counts up
        Assert.Contains("ad: interstitial shown", output);
        Assert.Equal(1000, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal("+1000", popup.text);

        // A destroyed banner is replaced by a new one when one is made and shown again.
        AdManager.Instance.TuhoaBanneri();
        Assert.Equal("ad: banner hidden", LastBanner());
        AdManager.Instance.LuoBanneri();
        AdManager.Instance.NaytaBanneri();
        Assert.Equal("ad: banner shown", LastBanner());
    }

    [Fact]
    public void PremiumPlayerGetsNoBannerNorInterstitial()
    {
        PlayerPrefs.SetInt("SeldetecPremium", 1);
        Level();
        Engine.Frames(2);
        for (int i = 0; i < 13; i++) Score.GameOver();
        Engine.Run(2f);
        Assert.DoesNotContain(output, l => l.StartsWith("ad: "));
        Assert.Equal(0, PlayerPrefs.GetInt("totalMoney"));
    }

    [Fact]
    public void VideoAskedForOpensGamblingWhereACardPaysAndTheLevelRollPaysTheLottery()
    {
        Level();
        Engine.Frames(2);
        GameObject button = Engine.NewObject("adButton");
        button.AddComponent<buttonAdsPls>();
        Engine.Frame();
        button.SendMessage("Click");
        Engine.Frame();
        Assert.Contains("scene: gambling", output);

        GameObject card = Engine.NewObject("card");
        card.AddComponent<MeshRenderer>();
        GamblingCard gc = card.AddComponent<GamblingCard>();
        gc.myText = Engine.NewObject("card/value").AddComponent<TextMesh>();
        gc.backText = Engine.NewObject("card/back").AddComponent<TextMesh>();
        gc.backside = Engine.NewObject("card/side").AddComponent<MeshRenderer>();
        gc.subtitle = Engine.NewObject("card/subtitle").AddComponent<TextMesh>();
        gc.returnButton = Engine.NewObject("card/return");
        gc.otherCards = new GameObject[0];
        gc.myValue = 12500;
        Engine.Frame();
        card.SendMessage("Click");
        Assert.Equal(12500, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal("YOU WON: 12 500!", gc.subtitle.text);

        // A level started after eight plays rolls an ad: below 0.15, then 0.4 or more, a video.
        int seed = Enumerable.Range(0, 1000).First(s => { Random.Seed(s); return Random.value < 0.15f && Random.value >= 0.4f; });
        Random.Seed(seed);
        PlayerPrefs.SetInt("PlayCount", 8);
        Add<MyAdLoader>("adLoader");
        Add<core>("core");
        Engine.Frame();
        Assert.Contains(PlayerPrefs.GetInt("totalMoney") - 12500, new[] { 3000, 5000, 7500 });
    }

    [Fact]
    public void AdButtonTextFollowsTheAdLimit()
    {
        TextMesh text = Engine.NewObject("adButton/text").AddComponent<TextMesh>();
        Engine.FindPath("adButton").AddComponent<buttonAdsPls>().teksti = text;
        PlayerPrefs.SetInt("MainosRajoite", 1);
        Engine.Run(1.5f);   // status polled at 0.4 s and 1.4 s
        Assert.Equal("NO ADS AVAILABLE AT THE MOMENT.", text.text);
        PlayerPrefs.SetInt("MainosRajoite", 0);
        Engine.Frame();
        Assert.Equal("OPEN AN AD!", text.text);
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }
}
