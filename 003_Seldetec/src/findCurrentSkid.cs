using UnityEngine;

public class findCurrentSkid : MonoBehaviour {

    public ParticleSystem mySkid;
    public ParticleSystem ps;

    // Use this for initialization
    void Start () {

        ps = GetComponent<ParticleSystem>();

        // Copies settings from the current skid particle system; skidmarks.instance must exist
        // before this Start runs.
        mySkid = skidmarks.instance.currentSkid;

        ps.startLifetime = mySkid.startLifetime;
        ps.startSize = mySkid.startSize;
        ps.gravityModifier = mySkid.gravityModifier;
        ps.maxParticles = mySkid.maxParticles;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
