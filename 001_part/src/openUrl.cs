/*
 * Opens a set address when clicked. The button shrinks to 90% of its start scale for 0.1 seconds
 * first, for example from 1 to 0.9.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class openUrl : MonoBehaviour
{
    public string url = "http://facebook.com/";

    private Vector3 startScale;
    private Vector3 onClickScale;

    public virtual void Start()
    {
        startScale = this.transform.localScale;
        onClickScale = startScale * 0.9F;
    }


    public virtual IEnumerator Click()
    {
        this.transform.localScale = onClickScale;
        yield return new WaitForSeconds(0.1F);
        this.transform.localScale = startScale;
        Application.OpenURL(url);
    }
}
