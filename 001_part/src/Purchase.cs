/*
 * Static purchase state shared by the car shop components, with all money and ownership kept in
 * PlayerPrefs. Start must run first, through purchaseInit, so that Pause and UnPause have a camera
 * to toggle. Pause and UnPause switch the purchase camera on and off and set isPaused, which
 * buttonSubmitPurchase and clickButtonsPurchaseScreen read every frame. Product spends
 * CurrentPrice from totalMoney on the car named by CurrentSelection, and then recounts the special
 * unlocks. UnlockSpecials turns the number of owned cars into the TRUCK, PLANE and DUMMY unlock
 * flags.
 */
using UnityEngine;

public static class Purchase {
    
	public static bool isPaused = false;
	/// <summary>
	/// Found by name in Start; Pause and UnPause use it without a null check.
	/// </summary>
	public static GameObject purchaseCamera;
	
	/// <summary>
	/// Set by UnlockSpecials; priceTag2 shows it against the 7, 10 and 15 thresholds.
	/// </summary>
	public static int currentPurchases = 0;
	public static int maxPurchases = 0;

	public static void Start () {
		purchaseCamera = GameObject.Find("Camera_PURCHASE");
		if (!purchaseCamera) Debug.Log("cam not found");
		UnlockSpecials();
		UnPause();
	}

	public static void Pause () {
		purchaseCamera.GetComponent<Camera>().enabled = true;
		isPaused = true;
	}

	public static void UnPause () {
		purchaseCamera.GetComponent<Camera>().enabled = false;
		isPaused = false;
	}

	/// <summary>
	/// carName is only logged. The price and the key that is marked purchased both come from
	/// CurrentPrice and CurrentSelection, which chooseCar2.Selection writes.
	/// </summary>
	public static void Product (string carName) {
		Debug.Log("<color=#FF6600>attempt to buy</color> " + carName);
		int totalMoney = PlayerPrefs.GetInt("totalMoney");
		int price = PlayerPrefs.GetInt("CurrentPrice");
		int afterMoney = totalMoney - price;
		
		// A balance of exactly zero is allowed. With 30000 credits and a price of 24999, 5001 is
		// left and the car is bought. With 20000 credits the result is -4999, so nothing changes.
		if (afterMoney >= 0) {
			PlayerPrefs.SetInt("totalMoney", afterMoney);
			
			PlayerPrefs.SetInt(PlayerPrefs.GetString("CurrentSelection") + "Purchased", 1);
			PlayerPrefs.Save();
			
			if (DataManager.Instance != null) {
				DataManager.Instance.Unlock(PlayerPrefs.GetString("CurrentSelection"));
				DataManager.Instance.UpdateBank();
			}

			// Recount after the new ownership flag is saved, so a purchase that reaches a
			// threshold unlocks the special car right away.
			UnlockSpecials();
		}
		else Debug.Log("not enough money");
	}
	
	public static void GainMoney (int amount) {
		Debug.Log("got money: " + amount);
		int cash = PlayerPrefs.GetInt("totalMoney");
		// Nothing stops this sum from growing. currentCredits clamps totalMoney to 999999999 when
		// it starts.
		int totalAfter = cash + amount;
		PlayerPrefs.SetInt("totalMoney", totalAfter);
		if (DataManager.Instance != null) DataManager.Instance.UpdateBank();
	}
	
	 
	public static void UnlockSpecials () {
	string[] carNames = {"VAN", "WAGON", "RV", "SEDAN", "RALLY", "PICKUP", "DUMMY", "TRUCK", "BUS", "TROLLEY", "CLASSIC", "PLANE", "BULLDOZER", "MONSTER", "POLICE", "RGBE", "TURBO_D", "oldtown", "desert", "arena", "airport", "SUPER", "beach"};
		int laskuriOffline = 0;
		
		// Stops before the last entry, so "beach" is never counted, but maxPurchases still uses
		// the full length.
		for (int i=0; i<carNames.Length - 1; i++) { //get count of cars without bonus level cars (-1)
			if (PlayerPrefs.GetInt(carNames[i] + "Purchased") > 0)
				laskuriOffline++;
		}
		
		Debug.Log("laskuriOffline: " + laskuriOffline);
		
		maxPurchases = carNames.Length;
		currentPurchases = laskuriOffline;
		// Each threshold is set in both directions, so a count below it writes 0 and locks the car
		// again. For example, 9 owned cars give TRUCK 1, PLANE 0 and DUMMY 0.
		if (laskuriOffline >= 7) //truck unlocks after 7 cars
			PlayerPrefs.SetInt("TRUCKPurchased", 1);
		else
			PlayerPrefs.SetInt("TRUCKPurchased", 0);
		
		if (laskuriOffline >= 10) //plane unlocks after 10 cars
			PlayerPrefs.SetInt("PLANEPurchased", 1);
		else
			PlayerPrefs.SetInt("PLANEPurchased", 0);
		
		if (laskuriOffline >= 15) //dummy unlocks after 15 cars
			PlayerPrefs.SetInt("DUMMYPurchased", 1);
		else
			PlayerPrefs.SetInt("DUMMYPurchased", 0);
	}
}
