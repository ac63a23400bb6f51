/*
 * Shows the localized credit total, read from the "totalMoney" pref every frame. Start first
 * lowers any stored value above 999999999 to that cap and, if DataManager exists, asks it to
 * refresh its bank.
 */
using UnityEngine;

public class CurrentCreditsCS : MonoBehaviour
{
    public TextMesh teksti;
    int maxMoney = 999999999;
    public string prefix = "CURRENT CREDITS";
    string kaannos = "CURRENT CREDITS";

    // Use this for initialization
    void Awake()
    {
        // Keeps the label blank until the first Update writes the total.
        teksti.text = "";
    }

    void Start()
    {
        kaannos = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")][prefix];

        
        if (PlayerPrefs.GetInt("totalMoney") > maxMoney)
        {
            PlayerPrefs.SetInt("totalMoney", maxMoney);

            if (DataManager.Instance != null)
            {
                DataManager.Instance.UpdateBank();
            }
        }
    }



    // Update is called once per frame
    void Update()
    {
        teksti.text = "" + kaannos + ": " + PlayerPrefs.GetInt("totalMoney").ToString();
    }
}
