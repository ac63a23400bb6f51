/*
 * Keeps the player's money in the integer preference totalMoney and changes it through three
 * static methods: spending, a fixed gain and a random lottery gain. Each method reads the stored
 * balance, writes the new one, saves preferences at once and, if a DataManager instance exists,
 * tells it to refresh the bank. Both gains then send the amount to the object named
 * gain_money_complete_ad, if it exists.
 */
using System;
using UnityEngine;

public static class Bank
{
    [System.NonSerialized]
    public static GameObject infotext;
    public static void SpendMoney(int amount)
    {
        Debug.Log("spent money: " + amount);
        int bal;
        bal = PlayerPrefs.GetInt("totalMoney");	/* get the old balance */

        int newbal;
        newbal = bal - amount;	/* calculating the new balance */

        /* spent some money, if balance is big enough */
        if (newbal >= 0)
        {
            // This runs only when the balance covers the cost. For example, a balance of 100 and
            // an amount of 150 give -50, so nothing is stored and the balance stays 100.
            PlayerPrefs.SetInt("totalMoney", newbal);
            PlayerPrefs.Save();
            if (DataManager.Instance != null) DataManager.Instance.UpdateBank();
        }
        else
        {
            Debug.Log("not enough money to spend");
        }


    }

    public static void GainMoney(int amount)
    {
        Debug.Log("got money: " + amount);
        int bal;
        bal = PlayerPrefs.GetInt("totalMoney");	/* get the old balance */

        int newbal;
        newbal = bal + amount;	/* calculating the new balance */


        PlayerPrefs.SetInt("totalMoney", newbal);
        PlayerPrefs.Save();
        if (DataManager.Instance != null) DataManager.Instance.UpdateBank();

        infotext = GameObject.Find("gain_money_complete_ad");
        if (infotext != null) infotext.SendMessage("Amount", amount);
    }


    public static void GainLottery()
    {
        int amount;

        int rnd;
        // Range(0, 100) gives 0 to 99. Values 0 to 5 pay 20000 (6 in 100), 6 to 84 pay 10000 (79
        // in 100), and 85 to 99 pay 5000 (15 in 100).
        rnd = UnityEngine.Random.Range(0, 100);

        Debug.Log("arvonta: " + rnd);

        if (rnd <= 5) amount = 20000;
        else if (rnd > 5 && rnd < 85) amount = 10000;
        else amount = 5000;



        int bal;
        bal = PlayerPrefs.GetInt("totalMoney");	/* get the old balance */

        int newbal;
        newbal = bal + amount;	/* calculating the new balance */

        PlayerPrefs.SetInt("totalMoney", newbal);
        PlayerPrefs.Save();
        if (DataManager.Instance != null) DataManager.Instance.UpdateBank();

        infotext = GameObject.Find("gain_money_complete_ad");
        if (infotext != null) infotext.SendMessage("Amount", amount);

    }
}
