/*
 * Every delay seconds, starting after one delay, spawns vihu at a random spawn point while the
 * game isn't over and Zombie.count is below maxZombies. The spawn faces a random whole-degree yaw
 * from -111 to 110, then Zombie.Calculate(1) is called.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawnerZombie : MonoBehaviour {

	[SerializeField]
	public GameObject vihu;
	[SerializeField]
	public float  delay= 1.5f;
	[SerializeField]
	public Transform[] spawnPoints;

	[SerializeField]
	public int  spawned;
	[SerializeField]
	public int maxZombies = 10;

	public spawnerZombie() {
	}

	public virtual void  Start () {
		spawned = 0;
		InvokeRepeating("Spawn", delay, delay);
	}

	public virtual void  Spawn() {
		if (Score.gameOver || Zombie.count >= maxZombies) return;
		int ransu= UnityEngine.Random.Range(0,spawnPoints.Length);
		GameObject temp =null;
		temp = UnityEngine.Object.Instantiate(vihu, spawnPoints[ransu].position , Quaternion.Euler(0f,UnityEngine.Random.Range(-111,111),0f));
		Zombie.Calculate(1);
		spawned++;
	}

	public virtual void Main() {
	}
}
