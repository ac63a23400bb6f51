/*
 * Enables the collider at start and disables it once Score.gameOver is set.
 */
using System;
using UnityEngine;

[Serializable]
public class gameOverDestroy : MonoBehaviour {
	public Collider colli;
	
	void Start () {
		colli = GetComponent<Collider>();
		
		if (colli) colli.enabled = true;
		
	}
	
	void Update () {
		if ((Score.gameOver)&&(colli)) colli.enabled=false;
	}
}
