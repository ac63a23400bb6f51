using System;
using UnityEngine;

[Serializable]
public class printSomething : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
        // Prints Mathf.Floor(4.2766666) after the text, which is 4.
        print("dasda" + Mathf.Floor(4.2766666f));
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
