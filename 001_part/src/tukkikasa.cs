/*
 * A hit from anything outside layer 8 turns its own collider into a trigger. A Player or Enemy
 * hitter also releases each log to physics, one per frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tukkikasa : MonoBehaviour {
	
	// is hit, then we enable rigidbodies and escape from it
	public Rigidbody[] tukit;
	public Collider[] tukkienCollit;
	public Collider colli;
	
	public virtual IEnumerator OnCollisionEnter (Collision collision) {
		
		if(tukit.Length < 1 || tukkienCollit.Length < 1 || colli == null || collision.gameObject.layer == 8) yield break;
	
		colli.isTrigger = true;
		if(collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy"){
			for(var i=0;i<tukit.Length;i++){
				// tukkienCollit is indexed with tukit's index, so it must be at least as long.
				tukkienCollit[i].isTrigger = false;
				tukit[i].isKinematic = false;
				yield return null;
			}
		}
	}

    public virtual void Main()
    {
    }
}
