using System;
using UnityEngine;

[Serializable]
public class parked : MonoBehaviour
{
    public carCtrl2 carEngine;
    // Use this for initialization
    public virtual void Start()
    {
        // The object is tagged "Parked" and carEngine is flagged parked.
        this.gameObject.tag = "Parked";
        // carEngine is looked up on this object only when none is assigned in the inspector.
        if (!carEngine) carEngine = this.gameObject.GetComponent<carCtrl2>();
        carEngine.parked = true;
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
