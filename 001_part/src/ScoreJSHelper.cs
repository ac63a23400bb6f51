/*
 * At game over, turns the run's Score statics into a money bonus kept in PlayerPrefs, saves the
 * level's best score and time, and then hands off to Score.GameOver. Start must run first so the
 * per-level keys are built from the loaded level name.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreJSHelper : MonoBehaviour
{
        	private string levelScore;
        	private string levelTime;
        	
        	public virtual void Start (){
        	
        	levelScore  = MySceneLoader.loadedLevelName() + "_score";
        	levelTime   = MySceneLoader.loadedLevelName() + "_time";
        	}
        	
        	public virtual void GameOver (){
        	Debug.Log("Game ender: ScoreJSHelper");
            int money = 0;
            int bonus = 0;
            int multiplier = 0;
            bonus = Score.bonusSumma;
            if (PlayerPrefs.HasKey("totalMoney")) money = PlayerPrefs.GetInt("totalMoney");
            // With time 30 and bonusPorras 10 there are 3 steps, and a bonusRajoitin of 4 gives a
            // multiplier of ceil(9/4)=3. The bonus sum is tripled before the floored time bonus is
            // added.
            float steps = Mathf.Floor(Score.time/Score.bonusPorras);
            float timeBonus = Mathf.Floor(Score.time*Score.bonusHilut);
            
            multiplier = (int)Mathf.Ceil( (steps *steps) / Score.bonusRajoitin );
            
            if (multiplier<0)multiplier=0;
            
            bonus *= multiplier;
            bonus = (int)(bonus + timeBonus);
            
            // A run that never started earns nothing, whatever the formula gave.
            if (!Score.gameStarted) bonus = 0; //Ei juuri kertaakaan pelattu, ei bonusta
            PlayerPrefs.SetInt("plusMoney",bonus);
            money += bonus;
            PlayerPrefs.SetInt("totalMoney", money);
			PlayerPrefs.Save(); 
			
			if (DataManager.Instance !=null) DataManager.Instance.UpdateBank();
			
			
			if (Score.score>PlayerPrefs.GetInt(levelScore)){
				PlayerPrefs.SetInt(levelScore, Score.score);
			}
			// Only a new best time reports a highscore, flags a record and may enable sharing. A
			// new best score alone is just saved.
			if (Score.time>PlayerPrefs.GetFloat(levelTime)){
				PlayerPrefs.SetFloat(levelTime, Score.time);
			
			PlayerPrefs.Save(); 
			
			if (DataManager.Instance !=null) DataManager.Instance.SetHighscore(MySceneLoader.loadedLevelName(),Score.time);
			Score.newRecord = true;
			if (Score.time>Score.shareTolerance) Score.shareScreen=true;
			}
			
			
			Score.GameOver();
			
        	}
        	
        	public virtual void Main(){}
}
