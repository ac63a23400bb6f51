/*
 * Debug buttons that show the saved oldtown_time and send the key name to SubmitScore or
 * SubmitScoreById on this GameObject's components.
 */
using UnityEngine;

public class debugSubmit : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {

        if (GUI.Button(new Rect(10, 90, 200, 40), "SUBMIT BY NAME " + PlayerPrefs.GetFloat("oldtown_time")))
        {
            // SendMessage requires a receiver by default, so Unity logs an error when no component
            // here defines the method.
            gameObject.SendMessage("SubmitScore", "oldtown_time");
        }

        if (GUI.Button(new Rect(10, 50, 200, 40), "SUBMIT BY ID: " + PlayerPrefs.GetFloat("oldtown_time")))
        {
            gameObject.SendMessage("SubmitScoreById", "oldtown_time");
        }

    }
}
