/*
 * Scene-change button. Awake replaces the inspector strings with localized text. The Click
 * coroutine shows a pressed material, plays a sound, shows the loading text and loads the scene
 * named by whereTo, hiding the banner first for title and selectStage.
 */
using UnityEngine;
using System.Collections;

public class buttonGoToCS : MonoBehaviour {

	public Material[] materials;
    public TextMesh teksti;
    public string whereTo = "game";
    /// <summary>
    /// Set in the inspector as a localization key; Awake uses it and loadText as keys and
    /// overwrites both with the translated strings.
    /// </summary>
    public string initText = "QUIT";
    string loadText = "LOADING";
    AudioSource myAudio;
    public Renderer rendi;
    bool clicked = false;

    void Awake() {

        clicked = false;
        rendi = GetComponent<Renderer>();

        if (GetComponent<AudioSource>() != null) { myAudio =  GetComponent<AudioSource>(); }

        string konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][initText];
        initText = konvertoitu;

        konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][loadText];
        loadText = konvertoitu;

        if (teksti)
        {
            teksti.text = initText;
        }

    }

    IEnumerator Click() {


  
        // This script never resets clicked, so any later press is ignored while the scene loads.
        if (clicked)
        {
            yield break;
        }

        clicked = true;
                if (materials.Length > 0)
                {
                    rendi.material = materials[1];
                }

                // WaitForSeconds runs on scaled time, so without this a paused game with timeScale
                // 0 would stall the coroutine.
                Time.timeScale = 1;
                if (myAudio != null) {myAudio.Play();}

        yield return new WaitForSeconds(0.1f);

        if (materials.Length > 0)
                {
                    rendi.material = materials[0];
                }

                if (teksti)
                {
                    teksti.text = loadText;                }

        yield return new WaitForSeconds(0.01f);
        if(whereTo == "title" || whereTo == "selectStage")
        {
            if (AdManager.Instance) AdManager.Instance.PiilotaBanneri();
        }
                MySceneLoader.LoadLevel(whereTo);
            }
        }
