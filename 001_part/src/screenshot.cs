using UnityEngine;

/// <summary>
/// Empty MonoBehaviour: with no fields or methods, attaching it adds no behavior.
/// </summary>
public class screenshot : MonoBehaviour {

}
