/*
 * Spawns vihu at each spawn point in turn every delay seconds, starting 0.2 seconds after Start.
 * It spawns only once Score.gameStarted is set, before Score.gameOver, and while Enemy.count is
 * below maxEnemies.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawner : MonoBehaviour {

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
	[SerializeField]
	public int hazardCount = 5;
	[SerializeField]
	public float spawnWait = 0.9f;

	private int ransu;

	public spawner() {
	}

	public virtual void  Start () {
		spawned = 0;
		InvokeRepeating("Spawn", 0.2f, delay);
	}

	public virtual void  Spawn() {
		if (!Score.gameStarted || Score.gameOver || Enemy.count >= maxEnemies) return;
		GameObject temp =null;
		// An empty slot in spawnPoints spawns nothing, yet the index still advances and spawned is
		// still incremented.
		if (spawnPoints[ransu]) temp = UnityEngine.Object.Instantiate(vihu, spawnPoints[ransu].position , Quaternion.identity);
		ransu ++;
		if (ransu >= spawnPoints.Length) ransu = 0;
		spawned++;
	}

	public virtual void Main() {
	}
}
