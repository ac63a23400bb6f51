/*
 * Every delay seconds from 0.2 seconds after Start, while the game has started, isn't over and
 * Enemy.count is below maxEnemies, spawns one obstacle. It picks a ready spawn point and draws a
 * cop with probability copsPercent, otherwise a vihuRandom prefab. The prefab is lifted by
 * heightOffset and Cooldown is sent to the point. Update raises copsPercent as Score.time grows.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawnerRally : MonoBehaviour {

	private GameObject[] vihuMix;
	[SerializeField]
	public GameObject[] vihuRandom;
	[SerializeField]
	public GameObject[] cops;

	[SerializeField]
	public float  delay= 1.5f;
	[SerializeField]
	public Transform[] spawnPoints;

	[SerializeField]
	public int spawned;
	[SerializeField]
	public int maxEnemies= 10;
	private float copsPercent;
	private int ransu;
	public float heightOffset = 0.5f;
    private int maxTries = 10;

	public spawnerRally() {
	}

	public virtual void  Start () {
		copsPercent = 0;
		spawned = 0;
		vihuMix = new GameObject[vihuRandom.Length+cops.Length];
		vihuMix = (GameObject[]) RuntimeServices.AddArrays(typeof(GameObject), vihuRandom, cops);
		InvokeRepeating("SpawnRandom", 0.2f, delay);
	}

	public virtual void  Update () {
		// The checks run in ascending order and each later one overwrites the earlier, so the
		// highest threshold passed wins. At Score.time 45 the value is 0.45, above 100 it is 0.95,
		// and at 10 or below it stays 0.
		if (Score. time>10 ) copsPercent = 0.15f;
		if (Score. time>20 ) copsPercent = 0.25f;
		if (Score. time>30 ) copsPercent = 0.35f;
		if (Score. time>40 ) copsPercent = 0.45f;
		if (Score. time>60 ) copsPercent = 0.65f;
		if (Score. time>80 ) copsPercent = 0.85f;
		if (Score. time>100 )copsPercent = 0.95f;
	}

	public virtual void  SpawnRandom() {
		if (!Score.gameStarted  || Score.gameOver || Enemy.count >= maxEnemies) return;
        // Up to 15 redraws look for a point whose ObstacleSpawnpoint is ready. If none is found,
        // the last drawn point is used anyway.
        maxTries = 15;
        ransu=UnityEngine.Random.Range(0,spawnPoints.Length);  
       while(!spawnPoints[ransu].gameObject.GetComponent<ObstacleSpawnpoint>().isReady && maxTries>0) {
            maxTries--;
            ransu=UnityEngine.Random.Range(0,spawnPoints.Length);
        }
        GameObject temp =null;
        if (spawnPoints[ransu]) {
            float copsTest = UnityEngine.Random.value;
            if (copsTest < copsPercent)  temp = UnityEngine.Object.Instantiate(cops[UnityEngine.Random.Range(0,cops.Length)], spawnPoints[ransu].position  + Vector3.up * heightOffset, Quaternion.identity);
		    else temp = UnityEngine.Object.Instantiate(vihuRandom[UnityEngine.Random.Range(0,vihuRandom.Length)], spawnPoints[ransu].position  + Vector3.up * heightOffset, Quaternion.identity);
        spawnPoints[ransu].gameObject.SendMessage("Cooldown");
        }

		spawned++;
	}

	public virtual void  SpawnCops() {
		Debug.Log ("start spawning cops");
		if (cops.Length<1) return;
		GameObject temp =null;
		if (spawnPoints[ransu]) temp = UnityEngine.Object.Instantiate(cops[UnityEngine.Random.Range(0,cops.Length)], spawnPoints[ransu].position  + Vector3.up * heightOffset, Quaternion.identity);
		spawned++;
	}

	public virtual void Main() {
	}
}
