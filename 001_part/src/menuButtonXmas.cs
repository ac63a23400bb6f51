/*
 * On Click, plays an optional sound, dims its text for 0.1 seconds and asks the target's
 * menuScroll to move to targetPos. The click is ignored while Score.lukko, Purchase.isPaused or
 * its own click lock is set. Start fills colors from thisText and looks up missing references, so
 * it must run before Click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 168
#pragma warning disable 219


[Serializable]
public class menuButtonXmas : MonoBehaviour {

	[SerializeField]
	public GameObject target;
	[SerializeField]
	public Color[] colors ;
	[SerializeField]
	public TextMesh thisText;
	[SerializeField]
	public float clickDelay= 0.4f;
	private float initDelay= 0.4f;
	private bool clickLock;

	[SerializeField]
	public Vector3 targetPos = Vector3.right;

	public menuButtonXmas() {
	}

	public virtual void  Start () {
		Score.Lukitse(false);
		initDelay = clickDelay;
		if (target==null) target = GameObject.Find("target");
		if (thisText==null) thisText = gameObject.GetComponent<TextMesh>();
		colors = new Color[2];
		colors[0] = new Color(0.7f,0.7f,0.7f,0.5f);
		colors[1] = thisText.color;

	}

	public virtual void  Update () {
		// While locked, clickDelay counts down. On the frame after it reaches zero the lock
		// clears, so with the default of 0.4 a second click is accepted about 0.4 seconds after
		// the first.
		if (clickLock && clickDelay > 0) clickDelay -= Time.deltaTime;
		else clickLock = false;
	}

	public virtual System.Collections.IEnumerator  Click () {
		Debug.Log("clickLock: " + clickLock + " scorelukko: " + Score.lukko + "purchasePaused: " + Purchase.isPaused);
		if (Score.lukko || Purchase.isPaused) yield break;
		if ( clickLock) yield break;
		clickLock=true;
		clickDelay=initDelay;
		if (GetComponent<AudioSource>())  GetComponent<AudioSource>().Play();
		thisText.color = colors[0];
		yield return new WaitForSeconds(0.1f);
		thisText.color = colors[1];
		target.GetComponent<menuScroll>().MoveTo(targetPos);
	}

	public virtual void Main() {
	}
}
