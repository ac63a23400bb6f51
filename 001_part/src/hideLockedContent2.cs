/*
 * At Start only, shows nakyvaIlmoitus and hides lukonTakana when the avain pref is below 1 or
 * absent, and does the reverse otherwise. Later changes to the pref are not picked up.
 */
using UnityEngine;

public class hideLockedContent2 : MonoBehaviour {

    public GameObject nakyvaIlmoitus;
    public GameObject lukonTakana;
    public string avain;

	// Use this for initialization
	public void Start () {
        if (PlayerPrefs.GetInt(avain) < 1 || !PlayerPrefs.HasKey(avain))
        {
            lukonTakana.SetActive(false);
            nakyvaIlmoitus.SetActive(true);
        }
        else
        {
            nakyvaIlmoitus.SetActive(false);
            lukonTakana.SetActive(true);
        }

    }
	

}
