/*
 * Marks the cone as knocked over once its forward axis leans more than 45 degrees from world up.
 * It adds one to achieveConehead.kaadetut when the player first touches it after that, unless
 * Conehead is already positive.
 */
using UnityEngine;

public class coneheadCollision : MonoBehaviour {

	bool tamakaadettu = false;
	bool pelaajakaatoi = false;

	public float angle = 0;
	
	// Update is called once per frame
	void Update () {

		if(tamakaadettu)
			return;

		angle = Vector3.Angle(transform.forward, Vector3.up);
		
		if(angle > 45){

			Kaato();
			
		}
	}

	private void Kaato(){

		if(tamakaadettu)
			return;

		tamakaadettu = true;
	}

	void OnCollisionEnter(Collision collision) {

		if(PlayerPrefs.GetInt("Conehead") > 0 || (tamakaadettu && pelaajakaatoi))
			return;

		if(collision.gameObject.tag == "Player") {
				
			pelaajakaatoi = true;

			if(tamakaadettu && pelaajakaatoi){
				achieveConehead.kaadetut++;
			}	    
		}

		

	}



}
