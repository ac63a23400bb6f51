/*
 * Captures a rest pose for every bone under armature and later blends the ragdoll back into it,
 * then swaps in a fresh driver. Start samples the first frame of "driver_idle" and stores each
 * transform's world position and rotation in positions and rotations, in GetComponentsInChildren
 * order. After a two-second timer, or on the "p" key, UnRagdoll makes bodies kinematic, disables
 * colliders and hands each bone its stored pose through ragdollRise. One second later it spawns
 * driver at the Armature child's position and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class ragdoll : MonoBehaviour {
	
	public bool animated;
	public Transform armature;
	public Vector3[] positions;
	public Quaternion[] rotations;
	public int i;
	public GameObject driver;
	
	private float timer;
	private bool unragging;
	
	void Awake() {
		print("hjsakd");
	}	
	
	// Use this for initialization
	void Start () {
		timer = 2;

		if (animated) {

			// Sampling the clip at normalized time 0 puts the bones in the clip's first frame so
			// the loop below can read that pose; the state is disabled afterwards so it does not
			// keep playing.
			AnimationState state = GetComponent<Animation>()["driver_idle"];
			state.enabled = true;
			state.weight = 1;
			state.normalizedTime = 0;
			
			GetComponent<Animation>().Sample();
			state.enabled = false;
		
			i = 0;
			// This first pass only counts transforms to size the arrays; GetComponentsInChildren
			// includes the armature itself, so an armature with two child bones gives i = 3.
			var childit = armature.GetComponentsInChildren( typeof(Transform) );
			foreach(Transform child in childit) {
	  			i++;
			}
	
			positions = new Vector3[i];
			rotations = new Quaternion[i];
		
			// Index i here must line up with the same index in UnRagdoll, which relies on the
			// hierarchy being walked in the same order both times.
			i = 0;
			var childit2 = armature.GetComponentsInChildren( typeof(Transform) );
			foreach(Transform child in childit2) {	
	 			positions[i] = child.position;
	 			rotations[i] = child.rotation;
	 			i++;
			}
			GetComponent<Animation>()["driver_idle"].enabled = false;
		
		} // END IF (animated)
		
	}

	void Update() {
	
		// Once timer reaches zero, this starts the coroutine on every frame; the unragging flag
		// makes every start after the first exit at once.
		if (timer <= 0) { StartCoroutine(UnRagdoll()); }
		else { timer -= Time.deltaTime; }
		
		if (Input.GetKeyDown("p")) { StartCoroutine(UnRagdoll()); }
		
	}

	void Animate() {
		
		var childit = armature.GetComponentsInChildren( typeof(Transform) );
		foreach(Transform child in childit) {	
			child.gameObject.GetComponent<ragdollRise>().Deactivate();
			if (child.GetComponent<Rigidbody>() ) { child.GetComponent<Rigidbody>().isKinematic = true; }			
		}
		
		GetComponent<Animation>().Play("driver_idle");
		
	}

	void Ragdoll() {
		
		GetComponent<Animation>().Stop();
		var childit = armature.GetComponentsInChildren( typeof(Transform) );
		foreach(Transform child in childit) {	
			if (child.GetComponent<Rigidbody>() ) { child.GetComponent<Rigidbody>().isKinematic = false; }			
		}
		
	}

	IEnumerator UnRagdoll() {
		
		print("unrag");
		
		if (unragging) { yield break; }
		
		unragging = true;
		
		var childit = armature.GetComponentsInChildren( typeof(Transform) );
		i = 0;
		foreach(Transform child in childit) {	
			if (child.GetComponent<Rigidbody>() ) { child.GetComponent<Rigidbody>().isKinematic = true; }
			if (child.GetComponent<Collider>() ) { child.GetComponent<Collider>().enabled = false; }			
			// Every transform under armature must carry ragdollRise, and positions must have been
			// filled by Start with animated set, or this line fails.
			child.gameObject.GetComponent<ragdollRise>().Rise(positions[i], rotations[i]);
			i++;
		}
	
		yield return new WaitForSeconds(1);
		
		Transform realPos = null;
		realPos = transform.Find("Armature");
		
		// By now the rise has moved the Armature toward its target, so the new driver appears
		// there, keeping this object's rotation.
		Instantiate(driver,realPos.position,transform.rotation);
		Destroy(gameObject);
	}

	/// <summary>
	/// Copies world position, rotation and active state from src to dst, then recurses into each
	/// dst child that has a same-named direct child in src; children without a match keep their own
	/// values.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst) {
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		foreach(Transform child in dst) {
			// Match the transform with the same name
			var curSrc = src.Find(child.name);
		  	if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
}
