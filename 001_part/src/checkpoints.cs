using UnityEngine;

/// <summary>
/// Holds an array and an index that this class never reads.
/// </summary>
public class checkpoints : MonoBehaviour {
	public GameObject[] ip;
	int currentCheckpoint;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
