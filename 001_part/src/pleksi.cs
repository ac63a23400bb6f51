/*
 * Breaks a glass pane on its first collision with anything outside layers 8 and 11.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class pleksi : MonoBehaviour
{
    public GameObject[] sirpaleet;

    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == 8 || collision.gameObject.layer == 11) yield break;
        // Removing the collider stops any later collision from restarting the break.
        Destroy(this.GetComponent<Collider>());
        if (this.GetComponent<AudioSource>()) this.GetComponent<AudioSource>().Play();

        for (var i = 0; i < sirpaleet.Length; i++)
        {
            // The shards drop one at a time, each 0.01 seconds after the previous one.
            if (sirpaleet[i].GetComponent<Rigidbody>() == null) sirpaleet[i].AddComponent(typeof(Rigidbody));
            yield return new WaitForSeconds(0.01f);
        }
    }
}
