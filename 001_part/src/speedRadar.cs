/*
 * When a Player-tagged object carrying SpeedingValue enters this trigger, shows its speed rounded
 * to one decimal, so 72.46 becomes 72.5. The value stays for three seconds, then Update replaces
 * it with dots.
 */
using System;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class speedRadar : MonoBehaviour {

	[SerializeField]
	public TextMesh teksti;
	[SerializeField]
	public float timer;
	[SerializeField]
	public float lastSpeed = 0;

	public speedRadar() {
		this.timer=1.0f;
	}

	public virtual void  Update() {
		if (this.timer > 0f) this.timer -= Time.deltaTime;
		else{
			this.timer=0f;
			teksti.text = ". . .";
		}
	}

	public virtual void  OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			Debug.Log("player entered into radar zone");
			SpeedingValue script  = other.gameObject.GetComponent<SpeedingValue>();
			if (script) {
				this.timer=3.0f;
				lastSpeed = Mathf.Round(script.nopeus*10)/10;
				teksti.text = string.Empty + lastSpeed ;
			}
		}
	}

	public virtual void Main() {
	}
}
