/*
 * Keeps this object alive when a new scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class neverDestroy : MonoBehaviour
{
    public virtual void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }
}
