/*
 * Chooses the current skid particle system from the ground under this object. Each frame a
 * 0.1-unit downward raycast that hits layer 8 selects nn[1] for Sand, nn[2] for Water and nn[0]
 * for any other tag.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class skidmarks : MonoBehaviour {

	[SerializeField]
	public ParticleSystem currentSkid;
	[SerializeField]
	public ParticleSystem[] nn;
	[SerializeField]
	public string groundType;
	[SerializeField]
	public ParticleEmitter particles;

	public static skidmarks instance;

	public skidmarks() {
	}

	public virtual void  Awake () { instance = this; }

	public virtual void  Start () {
		if (nn.Length < 1) return;
		currentSkid = nn[0];
		particles = nn[1].GetComponent< ParticleEmitter>();
	}

	public virtual void  Update() {
		if (nn.Length < 1) return;
		GroundCheck ();
	}

	public virtual void  GroundCheck () {
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(transform.position, Vector3.down, out hit, 0.1f)) {
			// groundType takes the tag of any hit before the layer check, so it may name ground
			// that leaves currentSkid unchanged.
			groundType = hit.collider.gameObject.tag;
			if ( hit.collider.gameObject.layer != 8) return;
			if ( hit.collider.gameObject.tag == "Sand") currentSkid = nn[1];
			else if ( hit.collider.gameObject.tag == "Water") currentSkid = nn[2];
			else currentSkid = nn[0];
		}
	}

	public virtual void Main() {
	}
}
