/*
 * Shows one car from autot at a time. Each Click moves to the next one, wrapping past the last
 * back to 0, and saves the index under PlayerCar.
 */
using UnityEngine;

public class chooseCar : MonoBehaviour {

	public string level = "mall";
	string selectionKey = "mall_car";

	public GameObject[] autot;
	public int selected;
	public int oletus;

	void Start () {
	 selectionKey =  "PlayerCar";

		if ( PlayerPrefs.HasKey(selectionKey) ){
			selected = PlayerPrefs.GetInt(selectionKey);
		}else{

			// Without a saved choice, oletus is stored while selected keeps its Inspector value.
			PlayerPrefs.SetInt(selectionKey, oletus);
		
		}
		Selection();	
	}
	
	
	void Update () {
	}

	void Click(){
	

		if ( GetComponent<AudioSource>() ){
			GetComponent<AudioSource>().Play();
		}

		selected++;

		if(selected > autot.Length - 1){
			selected = 0;
		}

		PlayerPrefs.SetInt(selectionKey, selected);

		Selection();

	}
	
	void Selection(){

		for ( int i = 0; i < autot.Length; i++ ){
    		autot[i].SetActive(false);
        }

		autot[selected].SetActive(true);

	}

	
	
	
}
