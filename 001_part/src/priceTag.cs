/*
 * Shows CurrentPrice every frame. For cars marked special, it shows "?????" instead of a price.
 */
using UnityEngine;

[System.Serializable]
public class priceTag : MonoBehaviour {

	public int currentPrice = 5000;
	public TextMesh teksti;

	public virtual void Update () {
		currentPrice = PlayerPrefs.GetInt ("CurrentPrice");
		if (PlayerPrefs.GetInt ("CurrentSpecial") < 1) teksti.text = "" + currentPrice;
		else teksti.text = "?????";
	}
    
    public virtual void Main() {
    }

}
