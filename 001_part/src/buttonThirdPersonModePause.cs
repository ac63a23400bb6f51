/*
 * Labels a camera toggle with the localized CAMERA text plus "#02" when the ThirdPersonMode pref
 * exists, or "#01" when it does not. The presence of the key matters, not its value.
 */
using UnityEngine;

public class buttonThirdPersonModePause : MonoBehaviour
{
	public ThirdPersonMode kameranvaihto;
	public Material[] materials;
	public TextMesh teksti;
	public bool disableIfNotPaused;
	public void Start(){
        if (PlayerPrefs.HasKey("ThirdPersonMode")) teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CAMERA"] + " #02";
        else teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CAMERA"] + " #01";
    }



	public void Update(){
		
		
		// With disableIfNotPaused set, the label is refreshed only while core.isPaused is true.
		if (disableIfNotPaused)
			if (core.isPaused == false)
				return;
		
		
		if (PlayerPrefs.HasKey("ThirdPersonMode")) teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CAMERA"] + " #02";
        else teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CAMERA"] + " #01";
		
	}

	
}
