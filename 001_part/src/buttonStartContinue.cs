/*
 * Start/continue button in the car menu. Every frame it checks whether the selected car is owned.
 * It shows the playable state or the locked state, and it swaps text, materials and the enabled
 * collider between this button and a second set (the ...yla fields). A click is locked out for
 * clickDelay seconds. It flashes the text, shows the localized LOADING text, makes sure Levelname
 * has a value, and removes the Audio-tagged object. On the next frame it sends
 * AchievementDoubleCheck, calls Score.Lukitse(true), and after 0.8 s loads the "loading" scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class buttonStartContinue : MonoBehaviour {

	public GameObject uusiRedstripe;
	
	public TextMesh teksti;
	public string whereTo = "mall";
	public string level = "mall";
	public string initText = "NEW GAME";
	
	public Color[] colors;
	
	public Collider colli;
	public Renderer rendi;
	public Renderer lappurendi;
	public Material lappumatsku;
	public Material redstripematsku;
	public Material harmaamatsku;
	
	public Collider colliyla;
	public Renderer lappurendiyla;
	public TextMesh tekstiyla;
	
	bool purchased = false;

	public float clickDelay = 0.4f;
	/// <summary>
	/// Holds the inspector value of clickDelay so that each click can restart the countdown from
	/// it.
	/// </summary>
	float initDelay = 0.4f;
	bool clickLock = false;
 
	public virtual void Awake () {
		Score.Lukitse(false);
		initDelay = clickDelay;
		teksti = gameObject.GetComponent<TextMesh>();
		// initText is used as a localization key here and then replaced by the translated text.
		initText = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][initText];
		teksti.text = initText;
		
		colors = new Color[2];
		colors[0] = new Color(0.5f, 0.5f, 0.5f, 0.8f);
		// Must come after teksti is fetched: index 1 keeps the mesh's original colour, and index 0
		// is the dimmed flash and locked colour.
		colors[1] = teksti.color;
		
		// Caches the original material so Activate(1) can put it back after the locked state has
		// swapped in harmaamatsku.
		lappumatsku = lappurendi.material;
	}
	
	public virtual void Update () {
		// The lock is released once the countdown reaches zero. At 60 fps a 0.4 s delay takes
		// about 24 frames.
		if (clickLock && !(clickDelay <= 0)) clickDelay -= Time.deltaTime;
		else clickLock = false;
		
		string doubleCheck = PlayerPrefs.GetString("CurrentSelection");
		if (PlayerPrefs.GetInt(doubleCheck + "Purchased") < 1) Activate(0);
		else Activate(1);
	}
	
    /// <summary>
    /// Started through SendMessage from clickButtonsPurchaseScreen, which can send it on every
    /// frame while the mouse is held, so clickLock lets only the first call through.
    /// </summary>
    public virtual IEnumerator Click () {
		if (clickLock) yield break;
		clickLock = true;
		clickDelay = initDelay;
		Score.niceTime = "00:00.00";
		
		Time.timeScale = 1.0f;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		teksti.color = colors[0];

		yield return new WaitForSeconds (0.1f);
		teksti.color = colors[1];
		teksti.text = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["LOADING"];
		
		if (!PlayerPrefs.HasKey("Levelname")) PlayerPrefs.SetString("Levelname", "mall");
		PlayerPrefs.Save();

		whereTo = PlayerPrefs.GetString("Levelname");
		
		GameObject search = null;
		search = GameObject.FindWithTag("Audio");
		if (search != null) Destroy(search);
		
		yield return null;
		gameObject.SendMessage("AchievementDoubleCheck", SendMessageOptions.DontRequireReceiver);
		Score.Lukitse(true);
		// Overwrites the Levelname just read, so the scene passed to the loader is always
		// "loading".
		whereTo = "loading";
		yield return new WaitForSeconds (0.8f);
		MySceneLoader.LoadLevel(whereTo);
    }
    
    public virtual void Activate(int yes) {
    	if (yes > 0) {
    		// The purchased flag makes the unlocked branch run once per change. The locked branch
    		// has no such guard and rewrites its state on every frame.
    		if (purchased) return;
    		purchased = true;
    		
    		teksti.text = initText;
			colli.enabled = true;
			uusiRedstripe.SetActive(false);
			colliyla.enabled = false;

			teksti.color = colors[1];
			lappurendi.material = lappumatsku;
			
			tekstiyla.color = colors[0];
			lappurendiyla.material = harmaamatsku;
		}
		else {
			purchased = false;
			
			teksti.text = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["LOCKED"];
			colli.enabled = false;
			colliyla.enabled = true;
			uusiRedstripe.SetActive(true);

			teksti.color = colors[0];
			lappurendi.material = harmaamatsku;
			
			tekstiyla.text = " ";
			lappurendiyla.material = redstripematsku;
			tekstiyla.color = colors[1];
		}
    }
    
    public virtual void Main() {
    }

}
