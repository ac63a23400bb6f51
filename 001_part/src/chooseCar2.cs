/*
 * Car selector. Start picks the car list from Levelname, restores the saved PlayerCar index, and
 * copies each car's carMetadata into parallel name, price and special arrays. Selection shows only
 * the chosen car and publishes CurrentSelection, CurrentPrice and CurrentSpecial. The purchase,
 * price and name components read these keys every frame. Forward and Backward step through the
 * list with wrap-around, and Activate writes the index back to PlayerCar every frame.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class chooseCar2 : MonoBehaviour {

	GameObject[] currentCars;
	public GameObject[] autot;
	GameObject[] arena;
	public GameObject[] rally;
	public GameObject[] apo;
	
	public string[] nimet;
	public int[] hinnat;
	public bool[] spessut;
	
	public int selected = 0;
	public int oletus = 0;
	
	public virtual void Start () {
		// rallycross, lakeside and forest use rally followed by apo. aftermath builds the same
		// combined list, and every other level uses autot.
		if (PlayerPrefs.GetString("Levelname") == "rallycross" || PlayerPrefs.GetString("Levelname") == "lakeside" || PlayerPrefs.GetString("Levelname") == "forest") {
			currentCars = new GameObject[rally.Length];
			currentCars = rally.Concat(apo).ToArray();
		}
		else if (PlayerPrefs.GetString("Levelname") == "aftermath") {
			currentCars = new GameObject[apo.Length];
			currentCars = rally.Concat(apo).ToArray();
		}
		else {
			currentCars = new GameObject[autot.Length];
			currentCars = autot;
		}

		if (PlayerPrefs.HasKey("PlayerCar")) selected = PlayerPrefs.GetInt("PlayerCar");
		else PlayerPrefs.SetInt("PlayerCar", oletus);
		
		// A saved index that is out of range falls back to 0. So does a car that is not owned,
		// checked just below. The fallback is written back by the next Activate call.
		if (selected > currentCars.Length - 1) selected = 0;
		string chosenCar = currentCars[selected].GetComponent<carMetadata>().carName;
		print(chosenCar);
		string owning = chosenCar + "Purchased";
		// This runs before the loop below marks free cars as purchased.
		if (!PlayerPrefs.HasKey(owning) || PlayerPrefs.GetInt(owning) < 1)
			selected = 0;

		nimet = new string[currentCars.Length];
		hinnat = new int[currentCars.Length];
		spessut = new bool[currentCars.Length];
		
		for (int i=0; i<currentCars.Length; i++) {
			nimet[i] = currentCars[i].GetComponent<carMetadata>().carName;
			hinnat[i] = currentCars[i].GetComponent<carMetadata>().carPrice;
			spessut[i] = currentCars[i].GetComponent<carMetadata>().specialUnlock;
			if (currentCars[i].GetComponent<carMetadata>().free) PlayerPrefs.SetInt(nimet[i] + "Purchased", 1); //autot ilmaisia
		}

		Selection ();
		Activate ();
	}

	public virtual void Update () {
		Activate ();
	}

	public virtual void Click () {
		// Forwards the click to the car object that is currently shown. With DontRequireReceiver,
		// a car without a Click handler is ignored.
		currentCars[selected].SendMessage("Click", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Forward () {
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		selected++;
		// Wraps around: with 5 cars, moving forward from index 4 goes to 0, and moving backward
		// from 0 goes to 4.
		if (selected > currentCars.Length - 1) selected = 0;
		Activate ();
		Selection ();
	}

	public virtual void Backward () {
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		selected--;
		if (selected < 0) selected = currentCars.Length - 1;
		Activate ();
		Selection ();
	}

	public virtual void Activate () {
		PlayerPrefs.SetInt ("PlayerCar", selected);
	}

	public virtual void Selection () {
		
		int i;
		for (i=0; i<currentCars.Length; i++) {
			currentCars[i].SetActive(false);
		}
		
		// The three keys written here are what Purchase.Product and the price tags use, so this
		// must run after every change of selected.
		currentCars[selected].SetActive(true);
		PlayerPrefs.SetString("CurrentSelection", nimet[selected]);
		PlayerPrefs.SetInt("CurrentPrice", hinnat[selected]);
		
		if (spessut[selected]) PlayerPrefs.SetInt("CurrentSpecial", 1);
		else PlayerPrefs.SetInt("CurrentSpecial", 0);
	}
    
    public virtual void Main() {
    }

}
