/*
 * Turns mouse or touch presses on either half of the screen, or the Horizontal axis past 0.4, into
 * static left and right flags and a steer value that other scripts read. Each frame, steer eases
 * toward -1, 1 or 0.
 */
using UnityEngine;

public class getButtons : MonoBehaviour {

	public static bool left;
	public static bool right;

	public Camera cam;
	public static float steer;
	public static float steerSpeed = 1;
	float treshold = 0.4f;

	float timer;
	bool timerDone;


	public static void SetSteering(float steering, string kuka){
		steerSpeed = steering;
	}

	// Use this for initialization
	void Start () {
	
		if(!cam)
			cam = gameObject.GetComponent<Camera>();

	}

	// Update is called once per frame
	void Update () {
		
		if(timer > 0){
			timer -= Time.deltaTime;
		}

		if(timer <= 0)
			timerDone = true;
		else
			timerDone = false;

		// Input is read only with fewer than two touches. With two or more, the flags and steer
		// keep last frame's values.
		if(Input.touchCount > 1){
		
		}else{
			Hiiri();
		}
	}
	
	
	
	public void Hiiri(){
    	if (Input.GetMouseButton(0)){        		// TouchDevice
				if (Input.mousePosition.x > Screen.width/2) Right();       
        		else if (Input.mousePosition.x < Screen.width/2) Left(); else Zero();
	}else{                                // Keyboard
				if (Input.GetAxis("Horizontal") > treshold) Right();       
        		else if (Input.GetAxis("Horizontal") < -treshold) Left(); 
        		else 
        		Zero();
    }
	}
	
	public void Muu(){
     			if      (Input.GetAxis("Horizontal") > treshold || Input.GetButton("joystick button 9") || Input.GetButton("joystick button 11") ) Right();        // KeyBoard, Android
        		else if (Input.GetAxis("Horizontal") < -treshold || Input.GetButton("joystick button 8") || Input.GetButton("joystick button 10") ) Left(); 
        			else Zero();           
	}
	
	
	public void Left(){
		left = true;
		right = false;
		// Lerps by deltaTime times steerSpeed. At 60 fps with steerSpeed 1, a steer of 0 moves
		// about 0.017 toward -1 in one frame, so a full turn builds up over seconds.
		steer = Mathf.Lerp(steer, -1, Time.deltaTime * steerSpeed);
	}
	
	public void Right(){
		right = true;
		left = false;
        steer = Mathf.Lerp(steer, 1, Time.deltaTime * steerSpeed);
    }

	public void Zero(){
		left=false;
		right=false;
        steer = Mathf.Lerp(steer, 0, Time.deltaTime * steerSpeed);
	}
	
	



}
