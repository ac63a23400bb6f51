/*
 * Every delay seconds, starting after one delay, spawns a copy of vihu at a random spawn point
 * while the game isn't over and Enemy.count is below maxEnemies. spawned counts the copies made by
 * this component.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawnManager : MonoBehaviour {

	[SerializeField]
	public GameObject vihu;
	[SerializeField]
	public float  delay= 1.5f;
	[SerializeField]
	public Transform[] spawnPoints;

	[SerializeField]
	public int  spawned;
	[SerializeField]
	public int maxEnemies= 10;


	public spawnManager() {
	}

	public virtual void  Start () {
		spawned = 0;
		InvokeRepeating("Spawn", delay, delay);
	}

	public virtual void  Spawn() {
		if (Score.gameOver || Enemy.count >= maxEnemies) return;
		int ransu= UnityEngine.Random.Range(0,spawnPoints.Length);
		GameObject temp =null;
		temp = UnityEngine.Object.Instantiate(vihu, spawnPoints[ransu].position , Quaternion.identity);
		spawned++;
	}

	public virtual void Main() {
	}
}
