/*
 * Derives unlock flags for three reward vehicles from how many vehicles and levels are marked
 * purchased or earned. Start fills two parallel 54-entry arrays: ACHIEVEMENTS_IDS[q] is the
 * achievement paired with the name nimet[q], and its flag is the pref "<name>Purchased". For a
 * registered player, AchievementStatus first counts the achievements GPManager reports complete
 * and sets their flags. AchievementStatusOffline then counts the flags themselves. Both passes
 * apply the same thresholds to either count: 7 unlocks TRUCK, 10 unlocks PLANE and 15 unlocks
 * DUMMY. The offline pass runs last, so its result is the one that stays stored.
 */
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;


namespace Seldetec
{
    public class AchievementHaistelija : MonoBehaviour
    {
        string SECRET_ACHIEVEMENT_ID = "YOUR_SECRET_ACHIEVEMENT_ID";

        string[] ACHIEVEMENTS_IDS;

        string[] nimet;

        /// <summary>
        /// Count from AchievementStatus; stays 0 for a player who is not registered, and the
        /// offline thresholds read it too.
        /// </summary>
        int laskuri = 0;
        /// <summary>
        /// Still 0 when AchievementStatus runs from Start, so that pass decides from laskuri alone.
        /// </summary>
        int laskuriOffline = 0;

        // Use this for initialization
        void Start()
        {
            // Both arrays must have the same length and matching indices, because each loop
            // indexes them with the same q.
            nimet = new string[54];

            ACHIEVEMENTS_IDS = new string[54];
            ACHIEVEMENTS_IDS[0] = "YOUR_ACHIEVEMENT_ID_0";
            ACHIEVEMENTS_IDS[1] = "YOUR_ACHIEVEMENT_ID_1";
            ACHIEVEMENTS_IDS[2] = "YOUR_ACHIEVEMENT_ID_2";
            ACHIEVEMENTS_IDS[3] = "YOUR_ACHIEVEMENT_ID_3";
            ACHIEVEMENTS_IDS[4] = "YOUR_ACHIEVEMENT_ID_4";
            ACHIEVEMENTS_IDS[5] = "YOUR_ACHIEVEMENT_ID_5";
            ACHIEVEMENTS_IDS[6] = "YOUR_ACHIEVEMENT_ID_6";
            ACHIEVEMENTS_IDS[7] = "YOUR_ACHIEVEMENT_ID_7";
            ACHIEVEMENTS_IDS[8] = "YOUR_ACHIEVEMENT_ID_8";
            ACHIEVEMENTS_IDS[9] = "YOUR_ACHIEVEMENT_ID_9";
            ACHIEVEMENTS_IDS[10] = "YOUR_ACHIEVEMENT_ID_10";
            ACHIEVEMENTS_IDS[11] = "YOUR_ACHIEVEMENT_ID_11";
            ACHIEVEMENTS_IDS[12] = "YOUR_ACHIEVEMENT_ID_12";
            ACHIEVEMENTS_IDS[13] = "YOUR_ACHIEVEMENT_ID_13";
            ACHIEVEMENTS_IDS[14] = "YOUR_ACHIEVEMENT_ID_14";
            ACHIEVEMENTS_IDS[15] = "YOUR_ACHIEVEMENT_ID_15";
            ACHIEVEMENTS_IDS[16] = "YOUR_ACHIEVEMENT_ID_16";
            ACHIEVEMENTS_IDS[17] = "YOUR_ACHIEVEMENT_ID_17";
            ACHIEVEMENTS_IDS[18] = "YOUR_ACHIEVEMENT_ID_18";
            ACHIEVEMENTS_IDS[19] = "YOUR_ACHIEVEMENT_ID_19";
            ACHIEVEMENTS_IDS[20] = "YOUR_ACHIEVEMENT_ID_20";
            ACHIEVEMENTS_IDS[21] = "YOUR_ACHIEVEMENT_ID_21";
            ACHIEVEMENTS_IDS[22] = "YOUR_ACHIEVEMENT_ID_22";
            ACHIEVEMENTS_IDS[23] = "YOUR_ACHIEVEMENT_ID_23";
            ACHIEVEMENTS_IDS[24] = "YOUR_ACHIEVEMENT_ID_24";
            ACHIEVEMENTS_IDS[25] = "YOUR_ACHIEVEMENT_ID_25";
            ACHIEVEMENTS_IDS[26] = "YOUR_ACHIEVEMENT_ID_26";
            ACHIEVEMENTS_IDS[27] = "YOUR_ACHIEVEMENT_ID_27";
            ACHIEVEMENTS_IDS[28] = "YOUR_ACHIEVEMENT_ID_28";
            ACHIEVEMENTS_IDS[29] = "YOUR_ACHIEVEMENT_ID_29";
            ACHIEVEMENTS_IDS[30] = "YOUR_ACHIEVEMENT_ID_30";
            ACHIEVEMENTS_IDS[31] = "YOUR_ACHIEVEMENT_ID_31";
            ACHIEVEMENTS_IDS[32] = "YOUR_ACHIEVEMENT_ID_32";
            ACHIEVEMENTS_IDS[33] = "YOUR_ACHIEVEMENT_ID_33";
            ACHIEVEMENTS_IDS[34] = "YOUR_ACHIEVEMENT_ID_34";
            ACHIEVEMENTS_IDS[35] = "YOUR_ACHIEVEMENT_ID_35";
            ACHIEVEMENTS_IDS[36] = "YOUR_ACHIEVEMENT_ID_36";
            ACHIEVEMENTS_IDS[37] = "YOUR_ACHIEVEMENT_ID_37";
            ACHIEVEMENTS_IDS[38] = "YOUR_ACHIEVEMENT_ID_38";
            ACHIEVEMENTS_IDS[39] = "YOUR_ACHIEVEMENT_ID_39";
            ACHIEVEMENTS_IDS[40] = "YOUR_ACHIEVEMENT_ID_40";
            ACHIEVEMENTS_IDS[41] = "YOUR_ACHIEVEMENT_ID_41";
            ACHIEVEMENTS_IDS[42] = "YOUR_ACHIEVEMENT_ID_42";
            ACHIEVEMENTS_IDS[43] = "YOUR_ACHIEVEMENT_ID_43";
            ACHIEVEMENTS_IDS[44] = "YOUR_ACHIEVEMENT_ID_44";
            ACHIEVEMENTS_IDS[45] = "YOUR_ACHIEVEMENT_ID_45";
            ACHIEVEMENTS_IDS[46] = "YOUR_ACHIEVEMENT_ID_46";
            ACHIEVEMENTS_IDS[47] = "YOUR_ACHIEVEMENT_ID_47";
            ACHIEVEMENTS_IDS[48] = "YOUR_ACHIEVEMENT_ID_48";
            ACHIEVEMENTS_IDS[49] = "YOUR_ACHIEVEMENT_ID_49";
            ACHIEVEMENTS_IDS[50] = "YOUR_ACHIEVEMENT_ID_50";
            ACHIEVEMENTS_IDS[51] = "YOUR_ACHIEVEMENT_ID_51";
            ACHIEVEMENTS_IDS[52] = "YOUR_ACHIEVEMENT_ID_52";
            ACHIEVEMENTS_IDS[53] = "YOUR_ACHIEVEMENT_ID_53";

            // Each name is the prefix of a pref key such as "MUSCLEPurchased". TRUCK, PLANE and
            // DUMMY are in the list too, so the flags the thresholds write on one run count toward
            // the next run's total.
            nimet[0] = "MUSCLE";
            nimet[1] = "HEARSE";
            nimet[2] = "GROOVEBUS";
            nimet[3] = "RICKSHAW";
            nimet[4] = "VAN";
            nimet[5] = "WAGON";
            nimet[6] = "RV";
            nimet[7] = "SEDAN";
            nimet[8] = "RALLY";
            nimet[9] = "PICKUP";
            nimet[10] = "DUMMY";
            nimet[11] = "TRUCK";
            nimet[12] = "BUS";
            nimet[13] = "TROLLEY";
            nimet[14] = "CLASSIC";
            nimet[15] = "PLANE";
            nimet[16] = "BULLDOZER";
            nimet[17] = "MONSTER";
            nimet[18] = "POLICE";
            nimet[19] = "RGBE";
            nimet[20] = "TURBO_D";
            nimet[21] = "suburbia";
            nimet[22] = "cemetery";
            nimet[23] = "highway";
            nimet[24] = "square";
            nimet[25] = "oldtown";
            nimet[26] = "desert";
            nimet[27] = "arena";
            nimet[28] = "airport";
            nimet[29] = "SUPER";
            nimet[30] = "beach";
            nimet[31] = "ICE CLEANER";
            nimet[32] = "hockey";
            nimet[33] = "SCRAP";
            nimet[34] = "finland";
            nimet[35] = "HEAVY VAN";
            nimet[36] = "trailerpark";
            nimet[37] = "COUPE";
            nimet[38] = "BIG RIG";
            nimet[39] = "MEGA";
            nimet[40] = "SUV";
            nimet[41] = "launchsite";
            nimet[42] = "moon";
            nimet[43] = "rallycross";
            nimet[44] = "lakeside";
            nimet[45] = "forest";
            nimet[46] = "AFTERMATH";
            nimet[47] = "BUBBLE";
            nimet[48] = "ATV";
            nimet[49] = "CROSSBIKE";
            nimet[50] = "STREETBIKE";
            nimet[51] = "WRECK";
            nimet[52] = "DUNE";
            nimet[53] = "TRIKE";



            // The online pass runs first, so the flags it sets are included in the offline count
            // that follows.
            if (PlayerPrefs.GetInt("Registered") > 0) { AchievementStatus(); }
            AchievementStatusOffline();
        }

        #region AchievementStatusOffline
        void AchievementStatusOffline()
        {
            Debug.Log("AchievementStatusOffline..");
            // Reset before counting, so repeated calls don't add to the previous total.
            laskuriOffline = 0;
            for (int q = 0; q < ACHIEVEMENTS_IDS.Length - 1; q++)
            {
                if (PlayerPrefs.GetInt(nimet[q] + "Purchased") > 0)
                {
                    laskuriOffline = laskuriOffline + 1;
                }
                else
                {
                }
            }

            // For example, a laskuri of 0 and laskuriOffline of 11 give TRUCK 1, PLANE 1 and DUMMY
            // 0. Writing 0 below a threshold clears an earlier unlock.
            if (laskuri >= 7 || laskuriOffline >= 7)
            {
                PlayerPrefs.SetInt("TRUCKPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("TRUCKPurchased", 0);
            }
            if (laskuri >= 10 || laskuriOffline >= 10)
            {
                PlayerPrefs.SetInt("PLANEPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("PLANEPurchased", 0);
            }
            if (laskuri >= 15 || laskuriOffline >= 15)
            {
                PlayerPrefs.SetInt("DUMMYPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("DUMMYPurchased", 0);
            }
        }
        #endregion



        void SecretAchievementStatus()
        {
        }

        /// <summary>
        /// Counts earned achievements through GPManager, marks each one's vehicle as
        /// purchased, and applies the same thresholds.
        /// </summary>
        void AchievementStatus()
        {
            // Reset before counting, so repeated calls don't add to the previous total.
            laskuri = 0;
            SecretAchievementStatus();

            for (int q = 0; q < ACHIEVEMENTS_IDS.Length - 1; q++)
            {
                // Relies on GPManager's cached achievement list; if it has not loaded yet, every
                // ID reads as incomplete and laskuri stays 0.
                bool savedAchievenment = GPManager.Instance.IsAchievementComplete(ACHIEVEMENTS_IDS[q]);
                if (savedAchievenment)
                {
                    laskuri = laskuri + 1;
                    // Only ever sets a flag to 1; this pass never clears one.
                    PlayerPrefs.SetInt(nimet[q] + "Purchased", 1);
                }
                else
                {
                }
            }
            // Reads laskuriOffline from the last offline pass, which is 0 during Start.
            if (laskuri >= 7 || laskuriOffline >= 7)
            {
                PlayerPrefs.SetInt("TRUCKPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("TRUCKPurchased", 0);
            }
            if (laskuri >= 10 || laskuriOffline >= 10)
            {
                PlayerPrefs.SetInt("PLANEPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("PLANEPurchased", 0);
            }
            if (laskuri >= 15 || laskuriOffline >= 15)
            {
                PlayerPrefs.SetInt("DUMMYPurchased", 1);
            }
            else
            {
                PlayerPrefs.SetInt("DUMMYPurchased", 0);
            }

        }
    }
}
