/*
 * Price label for the selected car. For normal cars it shows the localized price and, if
 * affectColor is on, colours it by affordability. For DUMMY, PLANE and TRUCK, which are special
 * unlocks, it shows Purchase.currentPurchases against the thresholds 15, 10 and 7 that
 * UnlockSpecials uses.
 */
using UnityEngine;

[System.Serializable]
public class priceTag2 : MonoBehaviour {

	public int currentPrice = 5000;
	public TextMesh teksti;
	public string currentSelection;
	
	public bool affectColor = false;
	
	public Color colorRed = Color.red;
	public Color colorGreen = Color.green;

	public virtual void Update () {
		currentSelection = PlayerPrefs.GetString("CurrentSelection");
		currentPrice = PlayerPrefs.GetInt ("CurrentPrice");
		if (PlayerPrefs.GetInt ("CurrentSpecial") < 1){
			teksti.text = "" + LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["PRICE"] + ": " + currentPrice;
			Colorize();
		}
		else if (PlayerPrefs.GetString("CurrentSelection") == "DUMMY")
			teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CURRENT PURCHASES"] + ": " + Purchase.currentPurchases + "/15";
		else if (PlayerPrefs.GetString("CurrentSelection") == "PLANE")
			teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CURRENT PURCHASES"] + ": " + Purchase.currentPurchases + "/10";
		else if (PlayerPrefs.GetString("CurrentSelection") == "TRUCK")
			teksti.text = LocalizationManager.Instance.data[PlayerPrefs.GetInt("Language")]["CURRENT PURCHASES"] + ": " + Purchase.currentPurchases + "/7";
	}
	
	public virtual void Colorize () {
		if (!teksti || !affectColor) return;
		// The comparison includes equality, so 5000 credits for a 5000 price shows green.
		if (PlayerPrefs.GetInt("totalMoney") >= PlayerPrefs.GetInt("CurrentPrice"))
			teksti.color = colorGreen;
		else if (PlayerPrefs.GetInt("totalMoney") < PlayerPrefs.GetInt("CurrentPrice"))
			teksti.color = colorRed;
	}
    
    public virtual void Main() {
    }

}
