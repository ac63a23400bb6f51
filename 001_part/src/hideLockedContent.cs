/*
 * Each frame checks whether the current Score stage is bought through its "<stage>Purchased" pref,
 * showing naytettava when it is not and piilotettava when it is.
 */
using UnityEngine;

public class hideLockedContent : MonoBehaviour {

    public GameObject naytettava;
    public GameObject piilotettava;
    public string level;

    public void Update()
    {
        level = Score.currentStage;
        if (PlayerPrefs.GetInt(level + "Purchased") < 1 || !PlayerPrefs.HasKey(level + "Purchased"))
        {
            piilotettava.SetActive(false);
            naytettava.SetActive(true);
        }
        else
        {
            naytettava.SetActive(false);
            piilotettava.SetActive(true);
        }

    }


}
