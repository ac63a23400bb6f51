/*
 * Grants a one-time 3000 bonus to the stored balance for premium players.
 */
using System;
using UnityEngine;

[Serializable]
public class premiumAllowance : MonoBehaviour
{
    private int amount;

    public premiumAllowance()
    {
        amount = 3000;
    }

    public virtual void Start()
    {

        // Setting PremiumAllowance to 1 below makes every later Start skip the grant.
        if (PlayerPrefs.GetInt("SeldetecPremium") == 1 && PlayerPrefs.GetInt("PremiumAllowance") < 1)
        {
            int bal;
            bal = PlayerPrefs.GetInt("totalMoney");	/* get the old balance */

            int newbal;
            newbal = bal + amount;	/* calculating the new balance */

            PlayerPrefs.SetInt("totalMoney", newbal);
            PlayerPrefs.SetInt("PremiumAllowance", 1);
            PlayerPrefs.Save();
            if (DataManager.Instance != null) DataManager.Instance.UpdateBank();
        }
    }
}
