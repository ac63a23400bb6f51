using UnityEngine;

/// <summary>
/// Resets Score on start, then takes one point off every delay seconds.
/// </summary>
public class scoreReset : MonoBehaviour {
	
	public float delay = 10;
	
	void Start() {
		Score.Reset();
		InvokeRepeating("ScoreBurn", delay, delay);
	}
	
	void ScoreBurn() {
		
		Score.Minus(1);
	}
	
}
