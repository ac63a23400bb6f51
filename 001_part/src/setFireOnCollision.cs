using UnityEngine;

/// <summary>
/// On a collision strong enough to count, spawns firePrefab and pushes every rigidbody within
/// radius away from a point directly below this object at height zero, with upward modifier 3.
/// </summary>
public class setFireOnCollision : MonoBehaviour {
	
	//fireball prefab
	public GameObject firePrefab;
	
	public float radius = 5f;
	public float power = 30000f;
	public float minMagnitude = 15;
	
	void OnCollisionEnter (Collision collision) {
	
	// Hits from objects tagged Player or Enemy always count; other hits need a relative speed
	// above minMagnitude, so with the default of 15, a speed of 15 or less is ignored.
	if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "Enemy" ) { if (collision.relativeVelocity.magnitude <= minMagnitude ) { return; } }
	
	if (firePrefab) { 	
		Instantiate( firePrefab , new Vector3(transform.position.x,0,transform.position.z) , Quaternion.identity);
	}
	
	var explosionPos = new Vector3(transform.position.x,0,transform.position.z);
	
    var colliders = Physics.OverlapSphere (explosionPos, radius);
    foreach (var hit in colliders) {
       // OverlapSphere can return several colliders on one body, and each of them applies its own
       // push.
       if (hit && hit.GetComponent<Rigidbody>())
			hit.GetComponent<Rigidbody>().AddExplosionForce (power, explosionPos, radius, 3.0F);
    }

	}
}
