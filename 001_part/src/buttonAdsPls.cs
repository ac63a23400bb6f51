/*
 * Drives a button that opens a rewarded video. Each frame it reads the MainosRajoite preference:
 * any value above zero disables the button, hides both renderers and shows a localized "no ads"
 * label. Otherwise it shows both renderers and an "open an ad" label. Once a second it asks
 * AdManager for the video status.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonAdsPls : MonoBehaviour
{
    public Renderer taustalappu;
    public Renderer rendi;
    public bool disabled;

    public TextMesh teksti;

    public GameObject blacken;
    public virtual void Start()
    {
        InvokeRepeating("CheckStatus", 0.4f, 1);
    }

    public virtual void CheckStatus()
    {
        // Polls AdManager's rewarded video status.
        if (AdManager.Instance) AdManager.Instance.getRewardBasedVideoStatus();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (PlayerPrefs.GetInt("MainosRajoite") > 0) disabled = true;
        else disabled = false;

        if (disabled)
        {
            // The label text is looked up by the Language preference index, then by the English
            // phrase as key.
            if (teksti) teksti.text = string.Empty + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["NO ADS AVAILABLE AT THE MOMENT."];
            if (taustalappu) taustalappu.enabled = false;
            if (rendi) rendi.enabled = false;
        }
        else
        {
            if (teksti) teksti.text = string.Empty + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["OPEN AN AD!"];
            if (taustalappu) taustalappu.enabled = true;
            if (rendi) rendi.enabled = true;
        }
    }

    public virtual void Click()
    {
        if (disabled) return;
        if (blacken) blacken.SetActive(true);
        // After the video request, the purchase pause is released.
        if (AdManager.Instance) AdManager.Instance.PyydaRewardBasedVideo();
        Purchase.UnPause();
    }
}
