/*
 * Treats quality level 0 as shadows off and level 1 as on, toggles between them, and stores the
 * choice under Shadows.
 */
using UnityEngine;

public class buttonQualityCS : MonoBehaviour
{

	public Material[] materials;
    public TextMesh teksti;
    int i;
    public string[] names;
    private string konvertoitu;

    // Use this for initialization
    void Start () {

        konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["SHADOWS"];

        konvertoitu = konvertoitu.Replace("\\N", "\n");

        names = QualitySettings.names;
        i = QualitySettings.GetQualityLevel();

        // Any level above 0 counts as ON, so a game that starts at level 3 shows ON, and the first
        // click drops it to 0.
        if (i > 0)
        {
            teksti.text = konvertoitu + ": ON";

        } else {
            teksti.text = konvertoitu + ": OFF";
        }


    }

    void Click() {

        if (materials.Length > 0)
        {
            GetComponent<Renderer>().material = materials[1];
        }

        Time.timeScale = 1;
        if (GetComponent<AudioSource>()) { GetComponent<AudioSource>().Play(); }

        if (materials.Length > 0)
        {
            GetComponent<Renderer>().material = materials[0];
        }

        if (i < 1)
        {
            i = 1;
            teksti.text = konvertoitu + ": ON";
        } else {
            i = 0;
            teksti.text = konvertoitu + ": OFF";

        }
        PlayerPrefs.SetInt("Shadows", i);
        // The second argument makes expensive changes such as anti-aliasing apply immediately.
        QualitySettings.SetQualityLevel(i, true);

    }

}
