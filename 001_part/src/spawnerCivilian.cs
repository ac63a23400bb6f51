using System;
using UnityEngine;
using UnityScript.Lang;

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
		int ransu= default(int);
		ransu=UnityEngine.Random.Range(0,spawnPoints.Length);
		GameObject temp =null;
		// Picks a random prefab and a random spawn point; the walker faces and heads to the end
		// point with the same index.
		temp = (GameObject)UnityEngine.Object.Instantiate(vihu[UnityEngine.Random.Range(0,(vihu).get_length())], spawnPoints[ransu].position , Quaternion.identity);
		// endPoints must be at least as long as spawnPoints, since the same index is used for
		// both.
		temp.transform.LookAt( endPoints[ransu]);
		((civilianAI) temp.GetComponent(typeof(civilianAI))).SetTarget(endPoints[ransu]);
		// This counter wraps with the spawn points but is never used for choosing one.
		i++;
		if (i>=spawnPoints.Length)i=0;
		spawned++;
	}

	public virtual void Main() {
	}
}
