using UnityEngine;
using System.Collections;

/// <summary>
/// All fire and smoke emitters start at rate zero. The first Bullet hit starts Ignite, which plays
/// the sound, turns on fire, and then brings in the smoke systems one by one. It then sets ignition
/// and sends "Achieve". From then on, Update sets the ConstantForce to liftSpeed upward every
/// frame, so a change to liftSpeed takes effect while playing.
/// </summary>
public class rocket : MonoBehaviour {
	
	public float liftSpeed;
	public ConstantForce cf;
	public ParticleSystem[] fire;
	public ParticleSystem[] smoke;
	public int fireEmissionRate = 50;
	public int smokeEmissionRate = 50;
	public bool ignition;
	private bool igniting;
	
	void Start() {
		for (int i=0;i<fire.Length;i++) { ParticleSystemExtension.SetEmissionRate(fire[i], 0); }
		for (int i=0;i<smoke.Length;i++) { ParticleSystemExtension.SetEmissionRate(smoke[i], 0); }
	}
	
	void Update () {
		
		if (ignition) { cf.force = Vector3.up * liftSpeed; }
	
	}	

	IEnumerator Ignite() {
		
		if (GetComponent<AudioSource>()) { GetComponent<AudioSource>().Play(); }
		
		for (int i=0;i<fire.Length;i++) { ParticleSystemExtension.SetEmissionRate(fire[i], fireEmissionRate); fire[i].Play(); }
		yield return new WaitForSeconds(0.01f);
		// The wait comes before each smoke system plays, so with two systems the last starts 0.01
		// + 2 × 0.75 = 1.51 s after ignition begins. Lift waits until then.
		for (int i=0;i<smoke.Length;i++) { ParticleSystemExtension.SetEmissionRate(smoke[i], smokeEmissionRate); 
			yield return new WaitForSeconds(0.75f);
			smoke[i].Play();
		}
		
		ignition = true;
		// DontRequireReceiver lets the message pass without error if no component on this object
		// has an Achieve method.
		gameObject.SendMessage("Achieve", SendMessageOptions.DontRequireReceiver);

	}
	
	void OnCollisionEnter( Collision collision ) {
		if (collision.gameObject.tag == "Bullet" ) {
			// ignition turns true only at the end of the coroutine, so igniting keeps repeated
			// hits before then from starting it again.
			if (!ignition && !igniting) { igniting = true; StartCoroutine (Ignite() );}
		}
	}
}
