/*
 * Unlike shareScore, this button is always shown: the level comes from the inspector field rather
 * than the loaded scene, and the shared time is read from the saved <level>_niceTime preference.
 * Clicking shows a pressed material, plays any sound, opens the share page and re-arms after one
 * frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shareScoreTitle : MonoBehaviour
{
	public Material[] materials;
	public string levelname = "Suburbia";
	string lowername = "suburbia";
	string uppername = "SUBURBIA";
	public bool facebook;
	public bool twitter;

	public TextMesh teksti;
	Color[] colors;
	private string screenshotCompletePath;
	private string screenshotName;

    private string twitterAddress = "http://twitter.com/intent/tweet";
	private string fbAddress = "http://www.facebook.com/dialog/feed";
	private string fbAppId = "YOUR_FACEBOOK_APP_ID";
	public string text = "Played Seldetec and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
	public string url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
	public string pictureLink = "http://studio.example/seldetec/icon/";
    public string name2 = "Playing SELDETEC";
    public string caption = "New high score!";
    public string description = "00:54.32";
	private string redirectUri = "http://www.facebook.com/";
	public string related = "@examplestudio";
	public string lang = "en";
	string osoite = "";
	public Renderer rendi;
	private bool clicked = false;
	private bool disabled = false;

	void Start()
	{
		rendi = GetComponent<Renderer>();
		colors = new Color[2];
		colors[0] = teksti.color;
		colors[1] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
		clicked = false;
		
		if(materials.Length > 0)
			rendi.material = materials[0];
		
		// Derived once from the inspector value: Suburbia gives suburbia for the preference key
		// and picture name, and SUBURBIA for the text.
		lowername = levelname.ToLower();
		uppername = levelname.ToUpper();
	}

	void Update()
	{
		// Runs every frame, so setting disabled takes effect on the next frame: the collider goes
		// off, the label greys and, if a third material exists, that material is used.
		if(!disabled)
		{
			gameObject.GetComponent<Collider>().enabled = true;
			teksti.color = colors[0];
		}
		else
		{
			gameObject.GetComponent<Collider>().enabled = false;
			if(materials.Length > 2)
				rendi.material = materials[2];
			
			teksti.color = colors[1];
		}
	}

	IEnumerator Click()
	{
		if(!clicked)
		{
			clicked = true;
			if(materials.Length > 0)
				rendi.material = materials[1];
			
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().Play();
			
			// A scaled wait times timeScale gives about 0.06 real seconds; it is skipped at
			// timeScale 0, where it would never finish.
			if(Time.timeScale > 0)
				yield return new WaitForSeconds(0.06f * Time.timeScale);
			
			if(materials.Length > 0)
				rendi.material = materials[0];

			if(facebook)
			{
				pictureLink = "http://studio.example/seldetec/icon/" + lowername + ".jpg";
				// GetString returns an empty string when no time has been saved for this level,
				// which leaves the time blank in the message.
				name2 = "Got highscore on " + uppername + ": " + PlayerPrefs.GetString(lowername + "_niceTime") + "!";
				description = "Can YOU beat me?";
		    	caption = "Seldetec Car Chase Simulator";
				text = "Played SELDETEC and got highscore at " + uppername + ": " + PlayerPrefs.GetString(lowername + "_niceTime") + ". Can YOU beat me? @examplestudio #pakohighscore #noescape"; 
				
				osoite = fbAddress + "?app_id=" + fbAppId + "&link=" + WWW.EscapeURL(url) + 
				"&name=" + WWW.EscapeURL(name2) + 
				"&caption=" + WWW.EscapeURL(caption) +
				"&description=" + WWW.EscapeURL(description) +
				"&picture=" + WWW.EscapeURL(pictureLink) + 
				"&redirect_uri=" + WWW.EscapeURL(redirectUri);
				
				// Turns the plus signs EscapeURL uses for spaces into %20.
				osoite = osoite.Replace("+", "%20");
				Application.OpenURL(osoite);
			}
			else if(twitter)
			{
				text = "Played SELDETEC and got highscore at " + uppername + ": " + PlayerPrefs.GetString(lowername + "_niceTime") + ". Can YOU beat me? http://studio.example/seldetec @examplestudio #pakohighscore #noescape"; 
				
				osoite = twitterAddress + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(lang);
				osoite = osoite.Replace("+", "%20");
				Application.OpenURL(osoite);
			}
			// Clearing clicked after one frame lets the button be used again, unlike the flag in
			// shareScore.
			yield return null;
			clicked = false;
		}
	}
}
