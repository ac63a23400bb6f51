/*
 * Yaws the object at speed degrees per second, scaled by Horizontal input.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateCtrl : MonoBehaviour
{
    public float speed = 10;

    public virtual void Update()
    {
        this.transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * Time.deltaTime * this.speed);
    }
}
