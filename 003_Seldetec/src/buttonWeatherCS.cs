/*
 * Toggle button for the "WeatherChanges" pref. Start shows localized ON or OFF from the stored
 * value, and each Click flips the value between 0 and 1, updates the label and saves it.
 */
using UnityEngine;

public class buttonWeatherCS : MonoBehaviour
{
    public Material[] materials;
    public TextMesh teksti;
    int i = 0;
    string konvertoitu;

    // Use this for initialization
    void Start()
    {
        konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["WEATHER"];
        i = PlayerPrefs.GetInt("WeatherChanges");
        if (i > 0)
        {
            teksti.text = konvertoitu + ": ON";
        }
        else
        {
            teksti.text = konvertoitu + ": OFF";
        }
    }

    void Click()
    {

        // The pressed material and the normal one are both set within this call, so the pressed
        // look never renders.
        if (materials.Length > 0)
        {
            GetComponent<Renderer>().material = materials[1];
        }

        Time.timeScale = 1;

        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }
        if (materials.Length > 0)
        {
            GetComponent<Renderer>().material = materials[0];
        }
        // Values below 1 count as OFF and become 1; anything else becomes 0, so a stored 5 turns
        // into 0.
        if (i < 1)
        {
            i = 1;
            teksti.text = konvertoitu + ": ON";
            PlayerPrefs.SetInt("WeatherChanges", i);
        }
        else
        {
            i = 0;
            teksti.text = konvertoitu + ": OFF";
            PlayerPrefs.SetInt("WeatherChanges", i);
        }

    }
}
