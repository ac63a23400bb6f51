/*
 * Drives the new-game button for the chosen stage. Each frame it reads the current stage and price
 * from Score and shows the button either as locked (red and blank) or as purchased, based on the
 * stage's "Purchased" pref. Clicking a locked button opens the purchase flow through Unlock.
 * Otherwise Click plays press feedback, writes session prefs, reports the stage achievement, locks
 * Score and sends SubmitScoreByLevelName, then passes "loading" to MySceneLoader.LoadLevel after
 * 0.8 seconds. Once loading starts, the initializing flag blocks further clicks and stops Update
 * from restoring the label.
 */
using UnityEngine;
using System.Collections;


public class buttonStartNew : MonoBehaviour
{
    public float enemySpeed = 19;
	public TextMesh teksti;
	public string whereTo = "selectCar";
	public string level = "mall";
    public int price = 84999;
    public string initText = "NEW GAME";
    public Color[] colors;
    public bool locked = false;
    bool purchased = false;

    public float clickDelay = 0.4f;
    float initDelay = 0.4f;
    bool clickLock = false;

    Vector3 startScale;
    Vector3 onClickScale;

    bool initializing = false;


    public void Start()
    {
        initializing = false;

        startScale = transform.localScale;
        // The pressed look shrinks the button to 88% width and 90% height, so a scale of (1,1,1)
        // becomes (0.88,0.9,1).
        onClickScale = new Vector3(startScale.x * 0.88f, startScale.y * 0.9f, startScale.z);


        // Clears any special selection and unlocks Score on each scene start, and marks mall and
        // holiday as purchased so they never show as locked.
        PlayerPrefs.SetInt("CurrentSpecial", 0);
        Score.Lukitse(false);
        initDelay = clickDelay;
        PlayerPrefs.SetInt("mallPurchased", 1);
        PlayerPrefs.SetInt("holidayPurchased", 1);


        // Replaces the inspector key with its translation for the stored language index, so from
        // here on initText holds display text, not a key.
        initText = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][initText] as string;
		if (!teksti) teksti = gameObject.GetComponent<TextMesh>();
		
        teksti.text = initText;
        // This overwrites the inspector array: colors[0] is the dimmed press colour and colors[1]
        // keeps the TextMesh's starting colour for restoring.
        colors = new Color[2];
        colors[0] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
        colors[1] = teksti.color;

        purchased = false;
    }

    public void SetLevel (string levelname)
    {
        level = levelname;
        if (level == "moon") whereTo = "loading";
        else whereTo = "selectCar";
    }

    //Update is called once per frame
    public void Update()
    {
        // Stage and price are read from Score every frame, overriding anything SetLevel set, so
        // whereTo always follows the latest stage.
        price = Score.currentPrice;
        level = Score.currentStage;
        if (level == "moon") whereTo = "loading";
        else whereTo = "selectCar";


        // After a click, clickDelay counts down. Once it is zero or below, clickLock clears, and
        // the next Click resets clickDelay to initDelay.
        if (clickLock && clickDelay > 0) clickDelay -= Time.deltaTime;
        else clickLock = false;


        // A missing key reads as 0, so a stage that was never bought shows as locked.
        if (PlayerPrefs.GetInt(level + "Purchased") <= 0)
        {
            locked = true;
            teksti.color = Color.red;
            teksti.text = " ";
        }
        else Purchased();

    }

    public System.Collections.IEnumerator Click()
    {
        if (clickLock || initializing) yield break;
		
		
		
        clickLock = true;
        clickDelay = initDelay;

        if (locked)
        {
            Unlock();
            yield break;
        }

        initializing = true;


        //viritä nollaukset.
        Score.niceTime = "00:00.00";


        Time.timeScale = 1;
        if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		

        teksti.color = colors[0];
        transform.localScale = onClickScale;
        yield return new WaitForSeconds(0.1f);
        teksti.color = colors[1];
        transform.localScale = startScale;
        teksti.text = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["LOADING"];


        if (!PlayerPrefs.HasKey("MusicVolume"))
            PlayerPrefs.SetFloat("MusicVolume", 1);

        if (!PlayerPrefs.HasKey("SFXVolume"))
            PlayerPrefs.SetFloat("SFXVolume", 1);

        if (!PlayerPrefs.HasKey("Score"))
            PlayerPrefs.SetInt("Score", 0);

        if (!PlayerPrefs.HasKey("Time"))
            PlayerPrefs.SetInt("Time", 0);

        // Enemy speed is written on every start, unlike the keys above, which are only set when
        // absent.
        PlayerPrefs.SetFloat("ESpeed", enemySpeed);

        PlayerPrefs.SetString("Levelname", level);

        if (!PlayerPrefs.HasKey("PlayerName"))
            PlayerPrefs.SetString("PlayerName", "Player name");

		if (!PlayerPrefs.HasKey("RecordName"))
			PlayerPrefs.SetString("RecordName", PlayerPrefs.GetString("PlayerName"));
		
        PlayerPrefs.SetString("CurrentSelection", level);

        PlayerPrefs.Save();

        yield return null;


        string achievementinNimi = null;
        achievementinNimi = "achievement_" + level;
        GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID(achievementinNimi), 100);

        Score.Lukitse(true);
        gameObject.SendMessage("SubmitScoreByLevelName", level);


		
		
		// Overrides the stage-based destination, so every new game goes through the loading scene.
		whereTo = "loading";
		
        yield return new WaitForSeconds(0.8f);
        MySceneLoader.LoadLevel(whereTo);
		
    }

    public void Unlock()
    {
        if (Purchase.isPaused) return;

        // The purchase flow starts only when no special is selected, and it gets the stage and
        // price through prefs.
        if (PlayerPrefs.GetInt("CurrentSpecial") < 1)
        {
            if (AdManager.Instance) AdManager.Instance.LuoRewardBasedVideo();

            PlayerPrefs.SetString("CurrentSelection", level);
            PlayerPrefs.SetInt("CurrentPrice", price);
            Purchase.Pause();
           
        }
    }

    public void Purchased()
    {
        // Skipped while a game is starting, so the LOADING text set in Click is not replaced by
        // initText.
        if (initializing) return;

        purchased = true;
        locked = !purchased;
        teksti.text = initText;
        teksti.color = colors[1];
    }

}
