/*
 * Cycles a global sound volume stored under SFXVolume in steps of 0.2, labels it as a localized
 * percentage or OFF, and applies it through AudioListener.volume.
 */
using UnityEngine;

public class buttonSFXVolumeCS : MonoBehaviour {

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

        // AudioListener.volume scales everything the listener hears. With no saved key, GetFloat
        // returns 0, so audio starts silent and the label reads OFF.
        AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");

        konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["SFX"];
        konvertoitu = konvertoitu.Replace("\\N", "\n");

        if (teksti)
        {
            if (PlayerPrefs.GetFloat("SFXVolume") > 0f)
            {
                teksti.text = konvertoitu + ": " + PlayerPrefs.GetFloat("SFXVolume") * 100 + "%";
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
        if (Input.GetButtonDown("joystick 1 button 4")) {Click();}

        // Rebuilt every frame from PlayerPrefs, so the label shows the value Click has just
        // stored.
        if (PlayerPrefs.GetFloat("SFXVolume") > 0f)
        {
            teksti.text = konvertoitu + ": " + PlayerPrefs.GetFloat("SFXVolume") * 100 + "%";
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

        // Uses the same cycle as the music button: 0.2 steps up to about 1, then back to 0.
        // MuteSFX is deleted on each raise and set to 0 when the volume goes off.
        if (PlayerPrefs.GetFloat("SFXVolume") > 0f)
        {

            if (PlayerPrefs.GetFloat("SFXVolume") < 1f)
            {
                PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
                PlayerPrefs.DeleteKey("MuteSFX");

            }
            else
            {
                PlayerPrefs.SetFloat("SFXVolume", 0f);
                PlayerPrefs.SetInt("MuteSFX", 0);
            }



        }
        else
        {

            PlayerPrefs.SetFloat("SFXVolume", PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
            PlayerPrefs.DeleteKey("MuteSFX");
        }

        // Applied at once so the next sound already plays at the new level.
        AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
    }
}
