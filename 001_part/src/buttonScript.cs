using UnityEngine;

public class buttonScript : MonoBehaviour {
	// This script defines button actions

	public bool active;			// Whether the button is currently active
	public bool moving;

	public Color[] colors;
	public TextMesh teksti;
 
	public GameObject myRoot;

	//Defines what function to call when the button is pressed
	public string command = "Pause";
	
	// The clicking state of the button
	private bool clicking;

	//The time in seconds for which the button stays in the pressed down state
	private float clickDelay=0.2f;

	private Color tempColor;
	private float clickEndTime;	

	//Game is paused before button can be clicked
	public bool disableIfNotPaused = true;

	public Color HexToColor(string hex) {

			byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
			byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
			byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
			return new Color32(r,g,b, 255);
	}

	public bool horizontalOnly;
	public bool verticalOnly;


	/// <summary>
	/// Makes sure there are at least three colors: index 0 is normal, 1 is selected and 2 is
	/// pressed.
	/// </summary>
	void Awake(){
		myRoot = transform.root.gameObject;

		if(colors.Length < 3)
			colors = new Color[3];

		if(teksti){
			colors[0] = teksti.color;
		}else
			colors[0] = Color.black;

		colors[1] = new Color(0.7f, 0.3f, 0, 1);
		colors[2] = new Color(1f, 0.4f, 0, 1f);			

		if(teksti) teksti.color = colors[0];

		
		if(active) Select();
	}
	
	void Update(){
		// The click delay keeps running even on an inactive button, so a pressed look always gets
		// released.
		if(clicking) Delay();
		if(!active) return;
		
		Ctrl();
		
		// Submit fires only while the stick is centered, and a new focus move needs the stick to
		// return to center first.
		if ((Mathf.Abs(horiz) < .1f) && (Mathf.Abs(verti) < .1f)){
            moving = false;
            if (Input.GetButtonDown("Submit") || Input.GetButtonDown("joystick 1 button 14") ||Input.GetButtonDown("joystick 1 button 15")) Click();
        }else if(!moving) {
              	
    		if(horizontalOnly)
    			verti = 0;
    		
    		if(verticalOnly)
    			horiz = 0;

			if(horiz != 0 || verti != 0)
            	MoveFocus(new Vector3(horiz, verti, 0));
		
		}
	}

	// Pass the input directions to other methods
	private int horiz;
	private int verti;
	public void Ctrl(){
		float h = Input.GetAxisRaw("Horizontal");
		float v = Input.GetAxisRaw("Vertical");
		
		// Reduces the axes to -1, 0 or 1 with a 0.4 dead zone.
		if(h>0.4f) horiz=1; else if (h < -0.4f) horiz=-1; else horiz=0;     
		if(v>0.4f) verti=1; else if (v < -0.4f) verti=-1; else verti=0;    
		
	}

	// Releases the button after delay has passed
	public void Delay(){
		// Uses real time so the release still happens while Time.timeScale is 0.
		if(Time.realtimeSinceStartup < clickEndTime) return;
		UnClick();
	} 
	
	//Function for changing focus to another button
	public void MoveFocus(Vector3 suunta){
	RaycastHit hit;
	Vector3 fwd = transform.TransformDirection(suunta);

        Debug.DrawRay(transform.position, fwd * 10, Color.green);

		if(Physics.Raycast(transform.position, fwd, out hit)){
            if (hit.collider.tag == "Button"){
            	
				if(hit.collider.gameObject.GetComponent("buttonScript")){
				moving = true;
				Debug.Log("Move selection to another button: " + hit.collider.gameObject.name);
				UnSelect();
				
				hit.collider.gameObject.SendMessage("Select");
				}
			}
        }
	
	}

	// Function for defining selection	
	public void Select(){
		moving = true;

		active = true;
		//button is marked as selected through sending the message

		//send button's name to GUIManager
		
		if(teksti != null && colors.Length > 2)
		teksti.color = colors[1];

		myRoot = transform.root.gameObject;		
		myRoot.SendMessage("Selection", this.gameObject);
	}
	
	// Function for defining unselection
	public void UnSelect(){

		active = false;
		
		if(teksti != null && colors.Length > 2)
		teksti.color = colors[0];
	}
	
	// Function for defining button click
	public void Click(){
		// By default clicks work only while the game is paused and not in the middle of unpausing.
		if(disableIfNotPaused && !core.isPaused) return;
		if(core.unpausing) return;
		if(clicking) return;
		
		clicking = true;
		
		//When it is clicked send message to GUIManager to be saved as Selected

		Select();

		//The button is made to appear pressed down
		if(teksti != null) tempColor = teksti.color;

		if(teksti != null && colors.Length > 2)
			teksti.color = colors[2];
		
		//time until the button is released again after pressing down
		clickEndTime = Time.realtimeSinceStartup + clickDelay;

		// The button's command is sent to the root, where GUIManager looks up a method with that
		// name.
		if(command != "GamepadClick"){
			myRoot = transform.root.gameObject;		
			myRoot.SendMessage(command);
		}else
			gameObject.SendMessage("GamepadClick", SendMessageOptions.DontRequireReceiver);

	}
	
	public void UnClick(){
		if(!clicking) return;
		clicking = false;
    	
    	//release the button from the pressed down position
		if(teksti != null) teksti.color = tempColor;
    	
	}
}
