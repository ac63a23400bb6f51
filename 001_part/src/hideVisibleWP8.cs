/*
 * Declares a component whose Awake does nothing.
 */
using UnityEngine;

public class hideVisibleWP8 : MonoBehaviour {

    public void Awake()
    {
    }


}
