/*
 * Saves the chosen language index and a LanguageSet flag to PlayerPrefs, flashes the sprite
 * yellow, then loads whereTo.
 */
using UnityEngine;
using System.Collections;

public class buttonLanguage : MonoBehaviour {

    public enum Kieli
    {
        /// <summary>
        /// Order matters: the stored int is the enum position, english 0 through finnish 6, and
        /// other scripts use it as the index into LocalizationManager data.
        /// </summary>
        english, francais, spain, german, italy, portuguese, finnish
    }

    public Kieli kielivalinta;
    private int language;

    public string whereTo = "title";
    private bool clicked = false;

    public SpriteRenderer rendi;
    private Color origColor;

    public AudioSource myAudio;

    // Use this for initialization
    void Start () {
        origColor = rendi.color;
        clicked = false;
    }

    void Click()
    {
        if(clicked)
        {
            return;
        }

        clicked = true;
        language = (int)kielivalinta;

        PlayerPrefs.SetInt("Language", language);
        PlayerPrefs.SetInt("LanguageSet", 1);

        PlayerPrefs.Save();

        if(myAudio != null)
        {
            myAudio.Play();
                }

        StartCoroutine("ColorChange");
    }

    IEnumerator ColorChange()
    {
        // Restores normal time so the WaitForSeconds below can finish if the game was paused.
        Time.timeScale = 1;

        rendi.color = Color.yellow;

        yield return new WaitForSeconds(0.14f);

        rendi.color = origColor;

        Onwards();
    }

    public void Onwards()
    {
        MySceneLoader.LoadLevel(whereTo);
    }
}
