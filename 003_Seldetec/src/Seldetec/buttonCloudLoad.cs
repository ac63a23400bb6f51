/*
 * Labels a cloud-load button with the localized LOAD text and, on Click, plays the press feedback
 * and opens the GPManager UI.
 */
using UnityEngine;

namespace Seldetec
{
    public class buttonCloudLoad : MonoBehaviour {

        public Material[] materials;
        public TextMesh teksti;
        private int i;
        private string konvertoitu;

        // Use this for initialization
        void Start () {
            konvertoitu = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["LOAD"];
            // Turns each two-character \N sequence in the localized text into a real line break.
            konvertoitu = konvertoitu.Replace("\\N", "\n");
            teksti.text = konvertoitu;
        }

        void Click()
        {

            if (materials.Length > 0)
            {
                // Any non-empty array needs both slots 0 and 1. The pressed and normal materials
                // swap within one call, so the pressed look is never held.
                GetComponent<Renderer>().material = materials[1];

            }

            Time.timeScale = 1;
            if (GetComponent<AudioSource>()) { GetComponent<AudioSource>().Play(); }

            if (materials.Length > 0)
            {
                GetComponent<Renderer>().material = materials[0];

            }

            GPManager.Instance.showUI();

        }
    }
}
