/*
 * When an object named kiekko enters, sends Goal to lamppu, plays the sound and cuts kiekko's
 * speed to a fifth. Two seconds later it sends kiekko Blocker. While maali is set, new entries are
 * ignored.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class goalTrigger : MonoBehaviour {
	
	public bool maali = false;
	public GameObject lamppu;
	
	IEnumerator OnTriggerEnter (Collider other) {
		if (maali) yield break;
		if (other.gameObject.name == "kiekko") {
			if (lamppu != null) lamppu.SendMessage("Goal", SendMessageOptions.DontRequireReceiver);
			if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
			maali=true;
			Rigidbody rb = other.gameObject.GetComponent<Rigidbody>();
			if (rb != null) rb.velocity = rb.velocity*0.2f;
			yield return new WaitForSeconds (2);
			other.gameObject.SendMessage("Blocker", SendMessageOptions.DontRequireReceiver);
			maali = false;
		}
	}
}
