/*
 * Counts laps on a carousel course. Each waypoint carries this trigger, and only the waypoint at
 * carouselCounterPlayer's static currentCheckpoint index reacts when the player enters it: it
 * advances the index and repaints the waypoints so the next target is green.
 */
using UnityEngine;

public class checkpointCarousel : MonoBehaviour {
	
	public Transform playerTransform;
	public carouselCountTextStatic lapText;
	public int currentLapNumber;

	public void Start(){
		if(!playerTransform)
			playerTransform = GameObject.FindWithTag("Player").transform;
		print("loydetty: " + playerTransform.gameObject.name);
		currentLapNumber = 0;
	}

	public void OnTriggerEnter( Collider other ){
		if( other.gameObject.tag == "Player" )
			ActivateUusKoodi();
	}



	public void ActivateUusKoodi(){
		if(!playerTransform.GetComponent<carouselCounterPlayer>())
			return;
	
		if( transform == playerTransform.GetComponent<carouselCounterPlayer>().waypoints[carouselCounterPlayer.currentCheckpoint].transform ){
		// With 3 waypoints, index 0 adds a lap and moves to 1, and index 1 moves to 2. At index 2,
		// 2+1 is not below 3, so the index wraps to 0 without counting. A lap counts only on
		// entering the start waypoint.
		if( carouselCounterPlayer.currentCheckpoint + 1 < playerTransform.GetComponent<carouselCounterPlayer>().waypoints.Length ){
			if( carouselCounterPlayer.currentCheckpoint == 0 ){
				
				carouselCounterPlayer.currentLap += 1;
				
				if( carouselCounterPlayer.currentLap > 0 ){
					lapText.FormatTime( carouselCounterPlayer.currentLap );
					// Laps from the fifth on are saved.
					if( carouselCounterPlayer.currentLap > 4 )
						PlayerPrefs.SetInt( "carouselCount", carouselCounterPlayer.currentLap );
				}	
			}
			
			carouselCounterPlayer.currentCheckpoint += 1;
		}else{
			carouselCounterPlayer.currentCheckpoint = 0;
		}
		Colors();
		}
	}

	public void Colors(){
	
		foreach( Transform wp in playerTransform.GetComponent<carouselCounterPlayer>().waypoints ){
			wp.GetComponent<Renderer>().material.color = Color.red;
		}
		
		playerTransform.GetComponent<carouselCounterPlayer>().waypoints[carouselCounterPlayer.currentCheckpoint].GetComponent<Renderer>().material.color = Color.green;
	}
}
