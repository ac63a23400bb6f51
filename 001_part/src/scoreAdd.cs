using UnityEngine;

/// <summary>
/// Adds value to Score whenever this component is disabled, which also happens when it is
/// destroyed.
/// </summary>
public class scoreAdd : MonoBehaviour {
	
	public int value = 1;
	
	void OnDisable () {
		
		Score.Add(value);
		
	}
	
	
}
