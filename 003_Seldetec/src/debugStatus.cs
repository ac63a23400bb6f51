/*
 * Debug overlay that shows whether oldtown has a positive Purchased value in PlayerPrefs; pressing
 * the button logs the stored value.
 */
using UnityEngine;

public class debugStatus : MonoBehaviour {

    private string level = "oldtown";

    void OnGUI()
    {
        // The key is built as level + "Purchased", giving oldtownPurchased.
        if (PlayerPrefs.GetInt(level + "Purchased") > 0)
        {
            if (GUI.Button(new Rect(10, 50, 200, 40), level + " is purchased."))
            {
                Debug.Log("dsad" + PlayerPrefs.GetInt(level + "Purchased"));
            }

        }
        else
        {
            if (GUI.Button(new Rect(10, 50, 200, 40), level + " not purchased."))
            {
                Debug.Log("dsad" + PlayerPrefs.GetInt(level + "Purchased"));
            }
        }
    }
}
