/*
 * Moves a menu view between cameraSpots in response to stick axes, shoulder buttons or calls from
 * other objects. The current index, mones, is saved to Score.alkuMenu so a reload returns to the
 * same spot. Each move sets a 0.4 second clickdelay that locks further moves. Start buttons let
 * StartGame click the button that matches the current spot.
 */
using UnityEngine;
[System.Serializable]
public class menuScroll : MonoBehaviour {
	public float speed = 6.0f;
	public float minDist = 1.0f;
	public Vector3 target;
	public float[] targets;
	public int mones = 1;
	public int aloitusnumero = 1;
	private float clickdelay;
	private bool clickLock;
	public bool aloitaNollasta;
	public GameObject[] startButtons;
	public bool moving;
	private float xAxis;
	private float fifthAxis;
	public GameObject[] cameraSpots;
	public virtual void Awake(){
		// Resets the time scale in case an earlier scene left it paused or slowed.
		Time.timeScale = 1;
		mones = aloitusnumero;
		if(!aloitaNollasta){
			Aloituspaikka(Score.alkuMenu);
		}
	}
	public virtual void Update(){
		xAxis = Input.GetAxis("1_X axis");	
		fifthAxis = Input.GetAxis("1_5th axis");
		var backJoystick = false;
		var forwardJoystick = false;
		// Back is checked first, so if one axis is negative and the other positive, Backward wins.
		if(xAxis < 0 || fifthAxis < 0){
			backJoystick = true;
		}
		else if(xAxis > 0 || fifthAxis > 0){
			forwardJoystick = true;
		}
		// clickLock clears the frame after clickdelay reaches zero, so moves come at most once per
		// 0.4 seconds while a stick is held.
		if(clickdelay > 0){
			clickLock = true;
			clickdelay -= Time.deltaTime;	 
		}
		else{ 
			clickLock = false;
		}
		if(backJoystick || Input.GetButtonDown("joystick 1 button 4")){
			Backward();
		}
		else if(forwardJoystick || Input.GetButtonDown("joystick 1 button 5")){
			Forward();
		}
		if(Input.GetButtonDown("joystick 1 button 10") || Input.GetButtonDown("joystick 1 button 0")){
			StartGame();
		}
		// The view jumps straight to the target, and the distance check below clears moving in the
		// same frame, so the 0.4 second lock alone spaces out moves.
		if(moving){
			transform.position = target;
		}
		var dist = Vector3.Distance(target,transform.position);
		if(dist < minDist){ 
			transform.position = target;
			moving = false;
		}
	}
	public virtual void Forward(){
		Debug.Log("forward");
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		 mones++;
		 // The index wraps to aloitusnumero, not to 0, and the bound is targets.Length although
		 // the position comes from cameraSpots: with 5 targets and aloitusnumero 1, going forward
		 // from 4 lands on 1.
		 if(mones >= targets.Length){
			 mones = aloitusnumero;
		 }
		target = cameraSpots[mones].transform.position;
		Score.alkuMenu = mones;

	}
	public virtual void Backward(){
		Debug.Log("backward");
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		mones--;
		// Going backward stops at spot 0 and does not wrap.
		if(mones < 0){
			mones = 0;
		}
		target = cameraSpots[mones].transform.position;
		Score.alkuMenu = mones;

	}
	public virtual void StartGame(){
		if(clickLock) return;
		// Spots 0 and 1 have no start button; spot 2 clicks startButtons[0], spot 3
		// startButtons[1], and so on.
		if(mones > 1) startButtons[mones -2].SendMessage("Click");
	}
	public virtual void Aloituspaikka(int numero){
		mones = numero;
		// Clamps a saved index into the range of cameraSpots and places the view there at once,
		// without the move lock.
		if(mones < 0){
			mones = 0;
		}
		else if(mones >= cameraSpots.Length){
			mones = cameraSpots.Length-1;
		}
		target = cameraSpots[mones].transform.position;
		transform.position = target;
	}
	public virtual void MoveTo(Vector3 where){
		Debug.Log("moving to " + where);
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		target = where;
	}
}
