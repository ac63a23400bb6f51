/*
 * At start, calls TuhoaInterstitiaali on AdManager.Instance when an instance exists.
 */
using UnityEngine;
using System;

[Serializable]
public class destroyInterstitial : MonoBehaviour
{
    public void Start () 
    {
        if (AdManager.Instance) AdManager.Instance.TuhoaInterstitiaali();
    }
}
