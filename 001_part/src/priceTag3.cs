/*
 * Clears its text mesh once at start.
 */
using UnityEngine;

[System.Serializable]
public class priceTag3 : MonoBehaviour {

	public TextMesh teksti;

	public virtual void Start () {
		teksti.text = "";
	}
    
    public virtual void Main() {
    }

}
