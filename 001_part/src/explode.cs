/*
 * Each Splode takes one hp; at zero or below it spawns exploPrefab at the position and deactivates
 * the object.
 */
using System;
using UnityEngine;

[Serializable]
public class explode : MonoBehaviour {
	public GameObject exploPrefab;
	public int hp;
	
	public void Splode () {
		hp--;
		if (hp <= 0) {
			if (exploPrefab) Instantiate (exploPrefab, transform.position, Quaternion.identity);
			gameObject.SetActive (false);
		}
	}
}
