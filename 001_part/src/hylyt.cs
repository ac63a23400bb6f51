/*
 * Keeps a pool of hylkyCount copies of hylky, parked far from the scene. Each Uusi call takes the
 * copy at laskuri, places it at the given pose and velocity, replays its particle system and
 * audio, and moves laskuri on with wraparound, so the oldest copy is reused.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class hylyt : MonoBehaviour {

	public Transform hylky ;
	public Transform[] ld ;
	public ParticleSystem[] rajahdykset;
	public int hylkyCount = 20 ;
	public int laskuri;
	
	virtual public void Start () {
		ld = new Transform[hylkyCount] ;
		// Copies sit 5 units apart along x near -999, so inactive ones do not overlap.
		for (int i = 0; i < hylkyCount; i++) ld[i] = Instantiate(hylky, new Vector3 ( -999 - i * 5 , -999 , -999 ), Quaternion.identity) ;
		rajahdykset = new ParticleSystem[hylkyCount] ;
		for (int i = 0; i < hylkyCount; i++) rajahdykset[i] = ld[i].gameObject.GetComponent<ParticleSystem>() ;
	}
	
	virtual public IEnumerator Uusi(Vector3 pos, Quaternion rot, Vector3 velo) {
		Transform me = null ;
		Rigidbody myRb = null ;
		me = ld[laskuri];
		me.gameObject.SetActive(false);
		if (me.gameObject.GetComponent<Rigidbody>()) {
			myRb = ld[laskuri].GetComponent<Rigidbody>() ;
			myRb.isKinematic = true;
			myRb.isKinematic = false ;
			myRb.useGravity = true ;
			myRb.velocity = velo ;
		}
		me.position = pos;
		me.rotation = rot;
		me.gameObject.SetActive(true);
		if (rajahdykset[laskuri] != null) rajahdykset[laskuri].Play() ;
		if (me.gameObject.GetComponent<AudioSource>()) me.gameObject.GetComponent<AudioSource>().Play() ;
		laskuri ++ ;
		// With 20 copies, the 21st call takes copy 0 back from wherever it was.
		if (laskuri >= ld.Length) laskuri = 0 ;
		yield return null ;
	}
	
	virtual public void Main () {
		
	}
}
