/*
 * Sets the FirstBoot preference to 1 whenever this object awakes.
 */
using System;
using UnityEngine;

[Serializable]
public class nollaaAdsit : MonoBehaviour
{

    public virtual void Awake()
    {
        PlayerPrefs.SetInt("FirstBoot", 1);
    }
}
