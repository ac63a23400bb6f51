/*
 * Confirm-purchase button, active only while Purchase is paused. Each frame it shows one of two
 * background materials depending on whether the selected car is affordable and not yet owned. A
 * click that passes both checks calls Purchase.Product, then closes the purchase view after 0.25
 * s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class buttonSubmitPurchase : MonoBehaviour {

	public Renderer taustaplanssi;
	public Material[] taustaplanssinMatskut;
	
	public bool badCredit = false;
    
	public virtual void Update () {
		if (!Purchase.isPaused) return;
		
		if (taustaplanssi != null) {
			// Index 0 means the car can be bought. Index 1 covers both too little money and a car
			// that is already owned, and it sets badCredit.
			if (PlayerPrefs.GetInt("totalMoney") >= PlayerPrefs.GetInt("CurrentPrice")
				&& PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentSelection") + "Purchased") < 1){
					
					taustaplanssi.material = taustaplanssinMatskut[0];
					badCredit = false;
					
				}
			else {
				taustaplanssi.material = taustaplanssinMatskut[1];
				badCredit = true;
			}
		}
	}
    
    public virtual IEnumerator Click () {
    	if (badCredit) yield break;
    	
		string doubleCheck = PlayerPrefs.GetString("CurrentSelection");
		// Checked again at click time, because badCredit is only refreshed while Update runs
		// during a pause.
		if (PlayerPrefs.GetInt(doubleCheck + "Purchased") > 0) yield break;
		
		if (gameObject.GetComponent<AudioSource>()) gameObject.GetComponent<AudioSource>().Play();
		
		Purchase.Product(PlayerPrefs.GetString("CurrentSelection"));
		yield return new WaitForSeconds(0.25f);
		Purchase.UnPause();
    }
    
    public virtual void Main() {
    }

}
