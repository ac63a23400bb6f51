/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded-video objects in one persistent
 * singleton, and turns ad events into in-game money stored under the PlayerPrefs key totalMoney.
 * Start initializes the SDK, registers the rewarded-video handlers once, preloads an interstitial
 * and a rewarded video, and hides any banner. Other scripts then call the Luo, Nayta, Pyyda and
 * Tuhoa methods to create, show or release ads. Ad callbacks call GainMoney or GainLottery, which
 * save the new balance and refresh DataManager and the gain_money_complete_ad object. The static
 * rajoitin counter rises with each PyydaInterstitiaali call and falls in NollaaRajoitin, which
 * clears the MainosRajoite flag once the counter reaches zero.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first AdManager to wake; Awake destroys any later copy, and MyAdLoader checks
    /// this to decide whether to instantiate the prefab or rerun Start.
    /// </summary>
    public static AdManager Instance;

    public static int interstitiaaliLaskuri;

    /// <summary>
    /// Rajoita caps rajoitin at this value, and NollaaRajoitin subtracts maxAdsInARow /
    /// maxGamesInARow per call: 6 / 3 = 2, so a full counter of 6 reaches 0 after three calls.
    /// </summary>
    public static float maxAdsInARow = 6f;
    public static float maxGamesInARow = 3f;
    public static float rajoitin;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private static string outputMessage = string.Empty;

    private string debugMsg = "debug";
    /// <summary>
    /// Start is public and MyAdLoader calls it again on the existing instance, so this flag stops
    /// the same handlers being attached twice.
    /// </summary>
    private bool rewardBasedEventHandlersSet;
    /// <summary>
    /// PyydaRewardBasedVideo sets this to true, so closing the video loads the gambling scene;
    /// NaytaRewardBasedVideo sets it to false, so closing pays out GainLottery instead.
    /// </summary>
    private bool askedForIt = false;

    /// <summary>
    /// GainMoney and GainLottery look this object up again before each payout, since it may belong
    /// to a scene loaded after Start.
    /// </summary>
    public GameObject infotext;

    void Awake()
    {

        // Keeps only the first instance; a duplicate destroys its own GameObject, so only one set
        // of ad objects and handlers exists.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

    }

    public void Start()
    {
        // Runs before any ad is requested below.
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        if (!rewardBasedEventHandlersSet)
        {
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }

        // Both requests return early when an ad of that kind is already loaded, so a repeated
        // Start does not reload them.
        this.LuoInterstitiaali();

        this.LuoRewardBasedVideo();
        // On a first run no banner exists yet and this does nothing; on a rerun it hides a banner
        // made earlier by LuoBanneri.
        this.PiilotaBanneri();

        infotext = GameObject.Find("gain_money_complete_ad");

    }


    public void ShowRewardedAd()
    {

    }

    public void ShowUnityAd()
    {
    }

    /// <summary>
    /// Pays a random amount; GainLottery sets the odds.
    /// </summary>
    public void Palkitse()
    {
        GainLottery();
    }

    /// <summary>
    /// Pays a flat 100 rather than the lottery.
    /// </summary>
    public void Skipattu()
    {
        GainMoney(100);
    }

    /// <summary>
    /// Stores the current scene name under FromLevel, then loads adFailed;
    /// HandleRewardBasedVideoClosed writes the same key before it loads gambling.
    /// </summary>
    public void Virhe()
    {
        debugMsg = "virhe";
        PlayerPrefs.SetString("FromLevel", MySceneLoader.loadedLevelName());
        MySceneLoader.LoadLevel("adFailed");
    }

    public void LuoBanneri()
    {
        debugMsg = "luo banneri";

        // SeldetecPremium == 1 means no banner is ever created.
        if (PlayerPrefs.GetInt("SeldetecPremium") == 1)
        {
            return;
        }

        // Requests a banner only when none exists; TuhoaBanneri nulls the field, so a later call
        // builds a fresh one.
        if (bannerView == null)
        {
            RequestBanner();
        }

    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";



        // Create a smart banner at the top of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Load a banner ad.
        this.bannerView.LoadAd(this.createAdRequest());
    }

    public void PiilotaBanneri()
    {
        debugMsg = "piilota banneri";
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }

    public void NaytaBanneri()
    {
        debugMsg = "nayta banneri";

        if (PlayerPrefs.GetInt("SeldetecPremium") == 1)
        {
            return;
        }

        // Relies on LuoBanneri having created bannerView earlier.
        bannerView.Show();
    }

    public void TuhoaBanneri()
    {
        debugMsg = "tuhoa banneri";
        this.bannerView.Destroy();
        // A destroyed banner can't be shown again; LuoBanneri requests a new one.
        this.bannerView = null;
    }

    public void LuoInterstitiaali()
    {
        debugMsg = "luo interstit";
        Debug.Log("luo interstitiaali");
        this.RequestInterstitial();
    }

    public void NaytaInterstitiaali()
    {
        debugMsg = "nayta interstit";
        Debug.Log("nayta interstitiaali");

        if (PlayerPrefs.GetInt("SeldetecPremium") == 1)
        {
            return;
        }

        this.ShowInterstitial();
    }

    public void LuoRewardBasedVideo()
    {
        debugMsg = "luo reward";
        this.RequestRewardBasedVideo();
    }

    public void NaytaRewardBasedVideo()
    {
        debugMsg = "nayta reward";
        askedForIt = false;
        this.ShowRewardBasedVideo();
    }

    public void PyydaRewardBasedVideo()
    {
        debugMsg = "pyyda reward";
        askedForIt = true;
        this.ShowRewardBasedVideo();
    }

    /// <summary>
    /// Counts each request in rajoitin through Rajoita after calling ShowRewardedAd.
    /// </summary>
    public void PyydaInterstitiaali()
    {
        debugMsg = "pyyda interstit";
        this.ShowRewardedAd();
        this.Rajoita();

    }

    public void TuhoaInterstitiaali()
    {
        debugMsg = "tuhoa interstit";
        // Only a loaded interstitial is destroyed, and the field keeps its reference afterwards.
        if (interstitial.IsLoaded())
        {
            this.interstitial.Destroy();
        }
    }

    public void Rajoita()
    {
        // Example: from 5, one call gives 6; a further call gives 7, which is clamped back to 6.
        rajoitin++;
        if (rajoitin >= maxAdsInARow)
        {
            rajoitin = maxAdsInARow;
        }
        Debug.Log("rajoitin: " + rajoitin);

    }

    public void NollaaRajoitin()
    {
        // Returns early unless MainosRajoite is at least 1; HandleRewardBasedVideoLoaded and the
        // zero case below both set it to 0.
        if (PlayerPrefs.GetInt("MainosRajoite") < 1)
        {
            return;
        }
        rajoitin -= (maxAdsInARow / maxGamesInARow);
        Debug.Log("rajoitin1: " + rajoitin +" miinustaja oli: "+(maxAdsInARow / maxGamesInARow));

        // Example: 6 → 4 → 2 → 0. On the third call the counter is pinned at 0 and MainosRajoite
        // is cleared, so later calls return early until the flag is set again.
        if (rajoitin <= 0f)
        {
            rajoitin = 0f;
            PlayerPrefs.SetInt("MainosRajoite", 0);
            
        }

        Debug.Log("rajoitin: " + rajoitin);

    }

    public void SpendMoney(int amount)
    {
        Debug.Log("spent money: " + amount);

        int totalMoney = PlayerPrefs.GetInt("totalMoney");

        int leftOver = totalMoney - amount;

        // A spend that would go negative changes nothing: a balance of 150 and an amount of 200
        // give -50, which is only logged. Spending down to exactly 0 is allowed.
        if (leftOver >= 0)
        {

            PlayerPrefs.SetInt("totalMoney", leftOver);
            // Writes to disk straight away rather than waiting for Unity to save PlayerPrefs on
            // quit.
            PlayerPrefs.Save();

            // DataManager may be absent in some scenes; when it is present it refreshes the shown
            // balance.
            if (DataManager.Instance != null)
            {
                DataManager.Instance.UpdateBank();
            }

        }
        else
        {
            Debug.Log("not enough money to spend");
        }
    }

    public void GainMoney(int amount)
    {
        debugMsg = "gainmoney";
        int totalMoney = PlayerPrefs.GetInt("totalMoney");

        int newTotal = totalMoney + amount;

        PlayerPrefs.SetInt("totalMoney", newTotal);
        PlayerPrefs.Save();

        if (DataManager.Instance != null)
        {
            DataManager.Instance.UpdateBank();
        }

        infotext = GameObject.Find("gain_money_complete_ad");

        if (infotext != null)
        {
            // Passes the amount to any component on that object that has an Amount method.
            infotext.SendMessage("Amount", amount);
        }
    }

    public void GainLottery()
    {
        debugMsg = "gainlottery";
        // Random.Range with int arguments excludes the maximum, so arvonta is a whole number from
        // 0 to 99.
        float arvonta = Random.Range(0, 100);
        int boost = 0;
        Debug.Log("arvonta: " + arvonta);

        // Of the 100 possible rolls, 0–3 (4 rolls) pay 7500, 4–54 (51 rolls) pay 5000, and 55–99
        // (45 rolls) pay 3000.
        if (arvonta <= 3)
        {
            boost = 7500;
        }
        else if (arvonta > 3 && arvonta < 55)
        {
            boost = 5000;
        }
        else
        {
            boost = 3000;
        }

        int totalMoney = PlayerPrefs.GetInt("totalMoney");

        int newTotal = totalMoney + boost;

        PlayerPrefs.SetInt("totalMoney", newTotal);
        PlayerPrefs.Save();

        if (DataManager.Instance != null)
        {
            DataManager.Instance.UpdateBank();
        }

        infotext = GameObject.Find("gain_money_complete_ad");

        if (infotext != null)
        {
            infotext.SendMessage("Amount", boost);
        }
    }

    private void RequestInterstitial()
    {
        // Keeps an interstitial that is already loaded instead of replacing it.
        if (getInterstitialStatus())
        {
            return;
        }

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd, releasing the one it replaces.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(this.createAdRequest());

    }

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    private void RequestRewardBasedVideo()
    {
        // Skips the request while a rewarded video is already loaded.
        if (getRewardBasedVideoStatus())
        {
            return;
        }

        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        this.rewardBasedVideo.LoadAd(this.createAdRequest(), adUnitId);
    }

    private void ShowInterstitial()
    {
        // Logs and returns when nothing has been requested or the ad is still loading; no new
        // request is made here.
        if (this.interstitial == null)
        {
            Debug.Log("--- no interstitial found ---");
            return;
        }

        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }

    /// <summary>
    /// True only for a non-null interstitial that reports it is loaded; RequestInterstitial uses
    /// this to skip reloading.
    /// </summary>
    public bool getInterstitialStatus()
    {
        bool loaded = false;

        if (interstitial != null && interstitial.IsLoaded())
        {
            loaded = true;
        }

        return loaded;
    }

    public bool getRewardBasedVideoStatus()
    {
        bool loaded = false;

        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            loaded = true;
        }
        return loaded;
    }

    private void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo == null)
        {
            Debug.Log("--- no reward based video loaded --- ");
            return;
        }

        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet.");
        }
    }

    #region Banner callback handlers
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
        // Leaving the app through a banner pays 2500.
        this.GainMoney(2500);
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        // Each close pays 1000, whatever the player did with the ad.
        this.GainMoney(1000);
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
        // Leaving the app from an interstitial pays 2000.
        this.GainMoney(2000);
    }
    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
        // Loading a rewarded video clears MainosRajoite, so NollaaRajoitin returns early until the
        // flag is set again.
        PlayerPrefs.SetInt("MainosRajoite", 0);
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        // The payout or scene change happens here on close; HandleRewardBasedVideoRewarded only
        // logs.
        if (askedForIt)
        {
            PlayerPrefs.SetString("FromLevel", MySceneLoader.loadedLevelName());
            MySceneLoader.LoadLevel("gambling");
        }
        else
        {
            GainLottery();
        }

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
