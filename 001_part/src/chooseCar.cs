using UnityEngine;

public class chooseCar : MonoBehaviour {

	public string level = "mall";
	string levelcode = "mall_car";

	public GameObject[] autot;
	public int selected;
	public int oletus;

	void Start () {
	 levelcode =  "PlayerCar";

		// On first run the default car index is stored, but selected keeps its inspector value
		// rather than oletus.
		if ( PlayerPrefs.HasKey(levelcode) ){
			selected = PlayerPrefs.GetInt(levelcode);
		}else{

			PlayerPrefs.SetInt(levelcode, oletus);
		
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

		// Wraps around, so clicking cycles through every car, for example 2 to 0 with three cars.
		if(selected > autot.Length - 1){
			selected = 0;
		}

		PlayerPrefs.SetInt(levelcode, selected);

		Selection();

	}
	
	/// <summary>
	/// Hides every car and then shows only the selected one, so exactly one stays active.
	/// </summary>
	void Selection(){

		for ( int i = 0; i < autot.Length; i++ ){
    		autot[i].SetActive(false);
        }

		autot[selected].SetActive(true);

	}

	
	
	
}
