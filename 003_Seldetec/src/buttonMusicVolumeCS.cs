/*
 * Cycles the music volume stored under MusicVolume in steps of 0.2, shows it as a localized
 * percentage or OFF, and tells the object tagged Audio to apply it.
 */
using UnityEngine;

public class buttonMusicVolumeCS : MonoBehaviour {

	public Material[] materials;
    public TextMesh teksti;
    public bool disableIfNotPaused;
    AudioSource myAudio;
    public Renderer rendi;
    private string konvertoitu;

    // Use this for initialization
    void Awake() {

        rendi = GetComponent<Renderer>();

        if (GetComponent<AudioSource>() != null)
        {
            myAudio = GetComponent<AudioSource>();
        }

        // Fetched once here; Update reuses it to rebuild the label every frame.
        konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["MUSIC"];

        konvertoitu = konvertoitu.Replace("\\N", "\n");

        if (teksti)
        {
            if (PlayerPrefs.GetFloat("MusicVolume") > 0f)
            {
                teksti.text = konvertoitu + ": "+ PlayerPrefs.GetFloat("MusicVolume")*100 + "%";
            }
            else
            {
                teksti.text = konvertoitu + ": OFF";
            }
        }

    }

    void Update()
    {

        // The joystick press runs the same Click as a tap.
        if (Input.GetButtonDown("joystick 1 button 5")) {Click();}

        // Rebuilt every frame from PlayerPrefs, so the label follows changes made by Click or by
        // anything else. Example: a stored 0.6 shows as about 60%.
        if (PlayerPrefs.GetFloat("MusicVolume") > 0f)
        {
            teksti.text = konvertoitu + ": " + PlayerPrefs.GetFloat("MusicVolume") * 100 + "%";
        }
        else
        {
            teksti.text = konvertoitu + ": OFF";
        }


    }

    void Click() {

        if (materials.Length > 0)
        {
            rendi.material = materials[1];
        }

        if (myAudio) { myAudio.Play(); }

        if (materials.Length > 0)
        {
            rendi.material = materials[0];
        }



        // Cycle: 0 → 0.2 → 0.4 → 0.6 → 0.8 → about 1.0. Once the value is no longer below 1, the
        // next click sets 0 and writes Mute = 0; each raise deletes Mute.
        if (PlayerPrefs.GetFloat("MusicVolume") > 0f)
        {


            if (PlayerPrefs.GetFloat("MusicVolume") < 1f)
            {
                PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
                PlayerPrefs.DeleteKey("Mute");

            } else {
                PlayerPrefs.SetFloat("MusicVolume", 0f);
                PlayerPrefs.SetInt("Mute", 0);
            }



        } else {

            PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
            PlayerPrefs.DeleteKey("Mute");
        }

        // Only the first object found with the Audio tag is told; if none exists, the new value is
        // only stored.
        GameObject musicObj = GameObject.FindWithTag("Audio");

        if (musicObj != null)
        {
            musicObj.SendMessage("SetVolume");
        }
    }
}
