/*
 * Per-car data read by chooseCar2. In Awake, a car marked free gets its Purchased flag set.
 */
using UnityEngine;

[System.Serializable]
public class carMetadata : MonoBehaviour {

	public string carName = "CAR";
	public int carPrice = 24999;
	public bool specialUnlock = false;
	public bool free = false;

	public virtual void Awake () {
		if (free) PlayerPrefs.SetInt(carName + "Purchased", 1); //autot ilmaisia
	}
    
    public virtual void Main() {
    }

}
