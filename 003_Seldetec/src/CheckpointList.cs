/*
 * Publishes the most recently awakened instance through the static current field. On Start it
 * gathers every Checkpoint-tagged object into both the public array and a private list.
 */
using UnityEngine;
using System.Collections.Generic; 
public class CheckpointList : MonoBehaviour {
    public static CheckpointList current;
    public GameObject[] checkpoints;
    private List<GameObject> checkpointLista;

    private void Awake() {
        current = this;
        
    }

    private void Start() {
        checkpointLista = new List<GameObject>();
        checkpoints = GameObject.FindGameObjectsWithTag("Checkpoint");
        for (int i = 0; i < checkpoints.Length; i++) {
            checkpointLista.Add(checkpoints[i]);
        }
    }
}
