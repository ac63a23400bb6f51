/*
 * Every delay seconds, while the game isn't over and Civilian.count is below maxCivilians, spawns
 * a random prefab from vihu at a random spawn point. It then turns the new object toward the end
 * point at the same index and passes that point to it, so spawnPoints and endPoints are paired by
 * position.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawnerCivilian : MonoBehaviour {

	[SerializeField]
	public GameObject[] vihu;
	[SerializeField]
	public float  delay= 1.5f;
	[SerializeField]
	public Transform[] spawnPoints;
	[SerializeField]
	public Transform[] endPoints;
	[SerializeField]
	public int  spawned;
	[SerializeField]
	public int maxCivilians = 8;

	private int i;

	public spawnerCivilian() {
	}

	public virtual void  Start () {
		spawned = 0;
		InvokeRepeating("Spawn", delay, delay);
	}

	public virtual void  Spawn() {
		if (Score.gameOver || Civilian.count >= maxCivilians) return;
		int ransu= UnityEngine.Random.Range(0,spawnPoints.Length);
		GameObject civilian =null;
		civilian = UnityEngine.Object.Instantiate(vihu[UnityEngine.Random.Range(0,vihu.Length)], spawnPoints[ransu].position , Quaternion.identity);
		civilian.transform.LookAt( endPoints[ransu]);
		// Every prefab in vihu needs a civilianAI component for this call.
		civilian.GetComponent<civilianAI>().SetTarget(endPoints[ransu]);
		i++;
		if (i>=spawnPoints.Length)i=0;
		spawned++;
	}

	public virtual void Main() {
	}
}
