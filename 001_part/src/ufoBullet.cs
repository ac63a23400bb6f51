/*
 * Damages on arrival: unless debugNoDamage is set, it sends GotHit with 1 to each Player-tagged
 * collider within damageRadius, then destroys itself once one was found.
 */
using UnityEngine;

[System.Serializable]
public class ufoBullet : MonoBehaviour {
    public float damageRadius = 1.1f;
    public bool debugNoDamage = false;

    public virtual void Awake() {
    	if(debugNoDamage) return;
        // Awake runs inside Instantiate, so the hit lands in the spawn frame.
        KillPlayersNearby(transform.position, damageRadius);
    }

    public virtual void KillPlayersNearby(Vector3 location, float radius) {
        Collider[] colliders = Physics.OverlapSphere(location, radius);
        foreach (Collider hit in colliders) {
        	if(hit.gameObject.tag == "Player"){
        		hit.gameObject.SendMessage("GotHit", 1);
        		Destroy(gameObject);
        	}
        }
    }
    
    public virtual void Main() {}
}
