/*
 * Lets the Escape key cancel a paused purchase. It plays the attached sound, waits 0.4 seconds,
 * then calls Purchase.UnPause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class buttonCancelPurchase : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Purchase.isPaused) StartCoroutine(Click());
    }
    public virtual IEnumerator Click()
    {
        if (this.gameObject.GetComponent<AudioSource>()) this.gameObject.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.4F);
        Purchase.UnPause();
    }
}
