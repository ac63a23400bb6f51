/*
 * A score-sharing button that stays hidden until the static Score.shareButtons flag is on. A click
 * shows a pressed material, plays any attached sound and opens a Facebook feed dialog or Twitter
 * intent, built at click time from the level name and Score.niceTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shareScore : MonoBehaviour
{
	public Material[] materials;
	public string levelname = "Suburbia";
	string lowername = "suburbia";
	string uppername = "SUBURBIA";
	public bool facebook;
	public bool twitter;

	public TextMesh teksti;
	/// <summary>
	/// Slot 0 keeps the label's starting color for the normal state, and slot 1 is the greyed color
	/// used when disabled.
	/// </summary>
	Color[] colors;

    private string twitterAddress = "http://twitter.com/intent/tweet";
	private string fbAddress = "http://www.facebook.com/dialog/feed";
	private string fbAppId = "YOUR_FACEBOOK_APP_ID";
	public string text = "Played Seldetec and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
	public string url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
	private string pictureLink = "http://studio.example/seldetec/icon/";
    public string name2 = "Playing SELDETEC";
    public string caption = "New high score!";
    public string description = "00:54.32";
	private string redirectUri = "http://www.facebook.com/";
	public string related = "@examplestudio";
	public string lang = "en";
	private string screenshotCompletePath;
	private string screenshotName;
	string osoite = "";
	private bool disabled = false;
	private bool clicked = false;

	void Start()
	{
		clicked = false;

		colors = new Color[2];
		colors[0] = teksti.color;
		colors[1] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
		gameObject.GetComponent<Renderer>().enabled = false;
		gameObject.GetComponent<Collider>().enabled = false;
		teksti.GetComponent<Renderer>().enabled = false;
		
		if(materials.Length > 0)
			GetComponent<Renderer>().material = materials[0];

		levelname = MySceneLoader.loadedLevelName();
		screenshotName = MySceneLoader.loadedLevelName() + "_pic.png";
		// lowername names the picture file and uppername appears in the shared text; a level named
		// mall gives mall and MALL.
		lowername = levelname.ToLower();
		uppername = levelname.ToUpper();
	}
	
	void Update()
	{
		// Checked every frame, so the button appears or hides as soon as the flag changes; a
		// disabled button is shown but unclickable and greyed.
		if(Score.shareButtons)
		{
			gameObject.GetComponent<Renderer>().enabled = true;
			gameObject.GetComponent<Collider>().enabled = true;
			teksti.GetComponent<Renderer>().enabled = true;
			
			if(disabled)
			{
				gameObject.GetComponent<Collider>().enabled = false;
				if(materials.Length > 2)
					GetComponent<Renderer>().material = materials[2];
				
				teksti.color = colors[1];
			}
		}
		else
		{
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Collider>().enabled = false;
			teksti.GetComponent<Renderer>().enabled = false;
		}
	}

	IEnumerator Click()
	{
		
		// Nothing here resets clicked, so only the first click in a scene shares and later clicks
		// are ignored.
		if(!clicked && Score.shareButtons)
		{
			clicked = true;
			
			if(materials.Length > 0)
				GetComponent<Renderer>().material = materials[1];
			
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().Play();
			
			// WaitForSeconds counts scaled time, so scaling by timeScale keeps the real pause near
			// 0.06 s (0.03 scaled at timeScale 0.5); at 0 the wait would never end, so it is
			// skipped.
			if(Time.timeScale > 0)
				yield return new WaitForSeconds(0.06f * Time.timeScale);
			
			if(materials.Length > 0)
				GetComponent<Renderer>().material = materials[0];

			if(facebook)
			{

				pictureLink = "http://studio.example/seldetec/icon/" + lowername + ".jpg";
				name2 = "Got highscore on " + uppername + ": " + Score.niceTime + "!";
				description = "Can YOU beat me?";
		    	caption = "Seldetec Car Chase Simulator";
				
				osoite = fbAddress + "?app_id=" + fbAppId + "&link=" + WWW.EscapeURL(url) + 
				"&name=" + WWW.EscapeURL(name2) + 
				"&caption=" + WWW.EscapeURL(caption) +
				"&description=" + WWW.EscapeURL(description) +
				"&picture=" + WWW.EscapeURL(pictureLink) + 
				"&redirect_uri=" + WWW.EscapeURL(redirectUri);
				
				// EscapeURL writes spaces as plus signs; this turns them into %20, while a literal
				// plus was already escaped and is untouched.
				osoite = osoite.Replace("+", "%20");
				Application.OpenURL(osoite);
			}
			else if(twitter)
			{
				text = "Played SELDETEC and got highscore at " + uppername + ": " + Score.niceTime + ". Can YOU beat me? http://studio.example/seldetec @examplestudio #pakohighscore #noescape"; 
				
				osoite = twitterAddress + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(lang);
				osoite = osoite.Replace("+", "%20");
				Application.OpenURL(osoite);
			}
		}
	}
}
