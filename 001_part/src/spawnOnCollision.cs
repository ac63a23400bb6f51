/*
 * Spawns spawnablePrefab once, heightOffset units above this object. It fires on the first
 * collision with a Player- or Enemy-tagged object, or on any collision faster than minMagnitude.
 * After that collision done stays true, even when no prefab is assigned.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class spawnOnCollision : MonoBehaviour {

	[SerializeField]
	public GameObject spawnablePrefab;
	[SerializeField]
	public float minMagnitude= 15;
	[SerializeField]
	public float heightOffset;
    private bool done;

	public spawnOnCollision() {
	}

    public virtual void OnCollisionEnter (Collision collision) {
        if (done) return;
        if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy" || collision.relativeVelocity.magnitude > minMagnitude)
        {
            if (spawnablePrefab)
                Instantiate(spawnablePrefab, transform.position + Vector3.up * heightOffset, Quaternion.identity);
            done = true;
        }
    }

	public virtual void Main() {
	}
}
