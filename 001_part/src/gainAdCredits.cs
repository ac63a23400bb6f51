/*
 * Floating "+N" credit counter. Amount resets it, then sets a target. Update counts the displayed
 * number up toward the target and plays the sound on each step. When the target is reached it
 * attaches alphaFade once to fade the text out. Reset gives the text a new random tilt, restores
 * full opacity and restarts an existing fade.
 */
using UnityEngine;

[System.Serializable]
public class gainAdCredits : MonoBehaviour {

	public TextMesh teksti;
	public int animatedNumbers = 0;
	public int amount = 3000;
	public int speed = 25; //accelerate by subtracting [7]-[25] for further

	bool lisatty = false;

	public Renderer rendi;

	public virtual void Start () {

		if (!teksti) teksti = GetComponent<TextMesh>();
		if (!rendi) rendi = GetComponent<Renderer>();
		teksti.text = " ";

		// With integer arguments Random.Range excludes the maximum, so the tilt is a whole number
		// from -5 to 4 degrees. Reset uses -8 to 7.
		int r = Random.Range(-5,5);
		Vector3 angles = transform.eulerAngles;
		angles.z = r;
		transform.eulerAngles = angles;
	}

	public virtual void Amount (int lisays) {
		// Reset sets amount to 0, so the new target must be assigned after it.
		Reset();
		amount = lisays;
	}

    // Update is called once per frame
	public virtual void Update () {
		// An amount of 0 or less leaves the counter idle, which is the state after Reset.
		if (amount <= 0) return;
		if (animatedNumbers < amount) {
			// Counts up in amount/speed steps; 3000/25 adds 120 per frame, reaching the total in
			// about 25 frames. An amount below speed counts up by 1.
			animatedNumbers += Mathf.Max(1, amount / speed);
			if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		}
		else {
			// Clamps the overshoot from the last step; for example, 2990 + 120 becomes 3000.
			animatedNumbers = amount;
			if (!lisatty) {
				if (!gameObject.GetComponent<alphaFade>()) gameObject.AddComponent(typeof(alphaFade));
				lisatty = true;
				if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
			}
		}

		teksti.text = "+" + animatedNumbers + "";
	}

	public virtual void Reset () {

		int r = Random.Range(-8,8);
		Vector3 angles = transform.eulerAngles;
		angles.z = r;
		transform.eulerAngles = angles;
		
		// An alpha above 1 lets the fade spend some time before the text visibly dims.
		float a = 1.1f;
		Color newAlpha = rendi.material.color;
		newAlpha.a = a;
		rendi.material.color = newAlpha;
		
		if (gameObject.GetComponent<alphaFade>()) gameObject.GetComponent<alphaFade>().Start();
		amount = 0;
		animatedNumbers = 0;
		lisatty = false;
	}

    
    public virtual void Main() {
    }

}
