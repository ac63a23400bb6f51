/*
 * Builds share links for Twitter and Facebook and opens them in the platform browser. The twitter
 * and facebook flags are checked independently, so setting both opens both links. Only the Twitter
 * path swaps the button texture for feedback. Every user-supplied value is URL-escaped before it
 * is appended to the query string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class nappi : MonoBehaviour
{
    string twitterAddress = "http://twitter.com/intent/tweet";
    string fbAddress = "http://www.facebook.com/dialog/feed";
    string fbAppId = "YOUR_FACEBOOK_APP_ID";

    public string text = "Played Seldetec and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
    public string url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
    public string pictureLink = "http://studio.example/logo/120x60pako.png";
    public string name2 = String.Empty;
    public string caption = String.Empty;
    public string description = String.Empty;
    public string redirectUri = String.Empty;
    public string related = "@examplestudio";
    public string lang = "en";

    public Texture usual;
    public Texture clicked;

    public bool twitter;
    public bool facebook;
    // Use this for initialization
    public virtual void Start()
    {
        this.GetComponent<Renderer>().material.mainTexture = usual;
    }

    public virtual IEnumerator Click()
    {
        if (twitter)
        {
            // The texture is set to the clicked image while the tweet link opens. After 0.1
            // seconds it goes back to the usual image.
            this.GetComponent<Renderer>().material.mainTexture = usual;
            this.GetComponent<Renderer>().material.mainTexture = clicked;
            Application.OpenURL(twitterAddress + "?text=" + WWW.EscapeURL(text) + "&url=" + WWW.EscapeURL(url) + "&related=" + WWW.EscapeURL(related) + "&lang=" + WWW.EscapeURL(lang));
            yield return new WaitForSeconds(0.1f);
            this.GetComponent<Renderer>().material.mainTexture = usual;
        }
        if (facebook)
            Application.OpenURL(fbAddress + "?app_id=" + fbAppId + "&link=" + WWW.EscapeURL(url) + "&picture=" + WWW.EscapeURL(pictureLink) + "&name=" + WWW.EscapeURL(name2) + "&caption=" + WWW.EscapeURL(caption) + "&description=" + WWW.EscapeURL(description) + "&redirect_uri=" + WWW.EscapeURL(redirectUri));
    }
}
