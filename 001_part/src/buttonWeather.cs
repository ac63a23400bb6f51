/*
 * Toggles the WeatherChanges pref between 1 and 0 on each click and shows WEATHER: ON or OFF. The
 * field i caches the stored value read at Start.
 */
using UnityEngine;
using System.Collections;

public class buttonWeather : MonoBehaviour {

    public Material[] materials;
    public TextMesh teksti;
    public string initText = "QUIT";
    string loadText = "LOADING";

    public int i;

    public void Start()
    {
        i = PlayerPrefs.GetInt("WeatherChanges");
        if (teksti) teksti.text = initText;
        // Any positive stored value counts as on, and a missing key reads as 0, which means off.
        // This replaces initText straight away.
        if (i > 0) teksti.text = "WEATHER: ON";
        else teksti.text = "WEATHER: OFF";
    }

    public System.Collections.IEnumerator Click()
    {
        // The pressed-material swap runs only when materials is non-empty, and it then needs at
        // least two entries.
        if (materials.Length > 0) GetComponent<Renderer>().material = materials[1];
        
        Time.timeScale = 1;
        if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);

        
        if (materials.Length > 0) GetComponent<Renderer>().material = materials[0];

        
        if (i < 1) {
            i = 1;
            teksti.text = "WEATHER: ON";
            PlayerPrefs.SetInt("WeatherChanges", i);
        }
        else {
            i = 0;
            teksti.text = "WEATHER: OFF";
            PlayerPrefs.SetInt("WeatherChanges", i);
        }
    }
    
}
