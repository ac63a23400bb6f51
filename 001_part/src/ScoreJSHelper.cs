using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class ScoreJSHelper : MonoBehaviour
{
        	private string levelScore;
        	private string levelTime;
        	
        	public virtual void Start (){
        	
        	levelScore  = MySceneLoader.loadedLevelName() + "_score";
        	levelTime   = MySceneLoader.loadedLevelName() + "_time";
        	}
        	
        	/// <summary>
        	/// Bonus is bonusSumma * ceil(floor(time/bonusPorras)^2 / bonusRajoitin) +
        	/// floor(time*bonusHilut). For example, time 95, bonusPorras 10 and bonusRajoitin 4
        	/// give a multiplier of ceil(81/4) = 21.
        	/// </summary>
        	public virtual void GameOver (){
        	Debug.Log("Game ender: ScoreJSHelper");
            int pM = 0;
            int sB = 0;
            int uB = 0;
            uB = 0;
            sB = Score.bonusSumma;
            if (PlayerPrefs.HasKey("totalMoney")) pM = PlayerPrefs.GetInt("totalMoney");
            float tf;tf = default(float);
            tf = Mathf.Floor(Score.time/Score.bonusPorras);
            float hIL;hIL = default(float);
            hIL = Mathf.Floor(Score.time*Score.bonusHilut);
            
            uB = (int)Mathf.Ceil( (tf *tf) / Score.bonusRajoitin );
            
            if (uB<0)uB=0;
            
            sB *= uB;
            sB = (int)(sB + hIL);
            
            if (!Score.gameStarted) sB = 0; //Ei juuri kertaakaan pelattu, ei bonusta
            // plusMoney keeps only this run's bonus, while totalMoney is the running bank. Both
            // are saved before the bank update is requested.
            PlayerPrefs.SetInt("plusMoney",sB);
            pM += sB;
            PlayerPrefs.SetInt("totalMoney", pM);
			PlayerPrefs.Save(); 
			
			if (DataManager.Instance !=null) DataManager.Instance.UpdateBank();
			
			
			// Missing keys read as 0, so any first positive result counts as a record.
			if (Score.score>PlayerPrefs.GetInt(levelScore)){
				PlayerPrefs.SetInt(levelScore, Score.score);
			}
			// The second save, the shared highscore, newRecord and shareScreen all happen only on
			// a longer time, never on a higher score alone.
			if (Score.time>PlayerPrefs.GetFloat(levelTime)){
				PlayerPrefs.SetFloat(levelTime, Score.time);
			
			PlayerPrefs.Save(); 
			
			if (DataManager.Instance !=null) DataManager.Instance.SetHighscore(MySceneLoader.loadedLevelName(),Score.time);
			Score.newRecord = true;
			if (Score.time>Score.shareTolerance) Score.shareScreen=true;
			}
			
			
			// Runs last, after every value above is stored.
			Score.GameOver();
			
        	}
        	
        	public virtual void Main(){}
}
