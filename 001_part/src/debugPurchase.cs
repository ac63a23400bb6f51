/*
 * Shows a top-right label: premium when the SeldetecPremium preference equals 1, and the free
 * version for any other value.
 */
using UnityEngine;
using System;

[Serializable]
public class debugPurchase : MonoBehaviour
{
    
    public void OnGUI () 
    {
        if(PlayerPrefs.GetInt("SeldetecPremium") == 1)
        {
            GUI.Label(new Rect(Screen.width - 200, 10, 200, 20), "PREMIUM version, NO ADS.");
        } else
        {
            GUI.Label(new Rect(Screen.width - 200, 10, 200, 20), "FREE version with ads.");
        }
    }
}
