/*
 * Moves a walking character and turns it into a ragdoll when it crashes. Each frame it reads left
 * and right input into a smoothed steer value, eases friction and speed, turns and moves the
 * transform while a downward ray finds ground tagged "Ground", and cross-fades the idle, walk or
 * jog animation by speed. A hit on anything outside layer 8 and the "Score" and "Parked" tags sets
 * bump. Bump then detaches the skid emitters, spawns the explosion prefab and starts Ragdoll.
 * Ragdoll frees the armature rigidbodies, UnRagdoll returns each bone to the pose stored in Start,
 * and Animate gives control back to animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class humanCtrl1 : MonoBehaviour {

	public Transform ragdoll ;
	
	//cache
	public Transform armature ;
	/// <summary>
	/// Armature transforms listed in Start; the order from GetComponentsInChildren is the index
	/// used into positions and rotations.
	/// </summary>
	Component[] allChildren;
	
	//new pose
	public Vector3[] positions;
	public Quaternion[] rotations;
	/// <summary>
	/// Shared counter that Start and UnRagdoll reuse as an array index.
	/// </summary>
	public int i = 0;
	/// <summary>
	/// Index of the child named "Armature", or 0 if none has that name; UnRagdoll overwrites its
	/// stored position.
	/// </summary>
	public int armatureRoot ;
	
	/// <summary>
	/// True from Ragdoll until Animate; while set, Update returns early and collisions are ignored.
	/// </summary>
	bool fallen = false;
	
	/// <summary>
	/// Holds the inspector friction from Start, the value friction eases back to when the character
	/// is not turning.
	/// </summary>
	float initFriction = 1.0f;
	public float friction = 1.0f;
	public float sideFriction = 0.99f;
	public float speed = 5;
	/// <summary>
	/// Start copies the inspector top speed here and sets speed to 0, so the character ramps up
	/// from standing.
	/// </summary>
	float initSpeed ;
	
	public float acceleration = 1.1f ;
	public float deceleration = 0.1f ;
	public float turnSpeed = 6 ;
	public float angleLimit = 81 ;
	
	public bool smoothTurn = true ;
	public bool noSkidmarks ;
	public ParticleSystem skidRight ;
	public ParticleSystem skidLeft ;
	/// <summary>
	/// Set by collisions, Blocker or falling below y -5, and cleared by Bump.
	/// </summary>
	bool bump ;
	public GameObject exploPrefab ;
	public float rayLength = 1.5f ;
	public bool cheatEnabled = false;
	
	//variables
	public string hitName ;
	public bool grounded = false ;
	float turnAngle ;
	Vector3 curVel = Vector3.zero ;
	float steer ;
	string levelScore;
	string levelTime;
	public float distToGround ;
	
	public string walkAnim = "driver_walk" ;
	public string idleAnim = "driver_idle" ;
	public string jogAnim = "driver_jog" ;
	
	virtual public void Start () {
		// The idle clip is sampled at time 0 before capture, so positions and rotations hold the
		// idle pose rather than the scene pose.
		AnimationState state = GetComponent<Animation>()["driver_idle"];
		state.enabled = true;
		state.weight = 1;
		state.normalizedTime = 0;
		GetComponent<Animation> ().Sample ();
		state.enabled = false;
		i = 0;
		// The first pass only counts transforms to size the arrays, and the second pass fills
		// them.
		allChildren = armature.GetComponentsInChildren(typeof(Transform));              
		foreach(Transform child in allChildren)
		{
			i ++;
		}
		positions = new Vector3[i];
		rotations = new Quaternion[i];
		i = 0;
		foreach(Transform child in allChildren)
		{
			if (child.gameObject.name == "Armature") armatureRoot = i ;
			positions[i] = child.position ;
			rotations[i] = child.rotation ;
			
			i ++;
		}
		GetComponent<Animation>().Play(idleAnim);
		
		// Creates the kill counter at 0 on first run.
		if(!PlayerPrefs.HasKey("ZombieKillCount"))
			PlayerPrefs.SetInt("ZombieKillCount",0);
		
		levelScore = MySceneLoader.loadedLevelName()+"_score";
		levelTime = MySceneLoader.loadedLevelName()+"_time";
		
		
		Score.gameOver = false;
		Score.newRecord = false;
		// Lowers the rigidbody's center of mass by 1.5 units and moves it 0.2 units forward.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0,-1.5f,0.2f) ;
		if (GetComponent<Collider>())
			distToGround = GetComponent<Collider>().bounds.extents.y ;
		initSpeed = speed;
		speed = 0;
		initFriction = friction ;
	}
	
	virtual public void Cheat(){
	}
	
	virtual public void Update () {
		// The "o" key starts a ragdoll in any state, even before the fallen check.
		if (Input.GetKeyDown ("o")) StartCoroutine (Ragdoll ());
		Score.gameStarted = false ;
		if (!Score.gameStarted) {
			Score.time = 0 ;
		}
		if (fallen) {
			return ;
		}
		if (bump) Bump ();
		if (Score.gameOver) {
			// Starts ManualRestart every frame during game over; the coroutine acts only on a new
			// touch or the "r" key.
			StartCoroutine (ManualRestart());
		}
		if (bump || core.isPaused ) return ;
		
		if(Input.GetKeyDown("c")) Cheat ();
		if (cheatEnabled) {
			transform.Rotate(Vector3.up * Input.GetAxis("Horizontal")*15);
			transform.Translate(Vector3.forward * Input.GetAxis("Vertical")*3);
		}
		GroundCheck ();
		// Vector3.Angle returns 0 to 180 degrees, so the check against -angleLimit below always
		// passes.
		float angle = Vector3.Angle(curVel,transform.forward);
		// Steer eases toward +1, or toward -1 when Score.poisoned inverts the controls. With
		// turnSpeed 6 at 60 fps each step covers 10% of the gap, so from 0 it goes 0.1, then 0.19.
		if (getButtons.right || Input.GetAxis("Horizontal") > 0) {
			if (!Score.poisoned) steer = Mathf.Lerp ( steer, 1, Time.deltaTime * turnSpeed ) ;
			else steer = Mathf.Lerp ( steer, -1, Time.deltaTime * turnSpeed ) ;
			// Inside angleLimit, friction eases toward steer² times sideFriction; for steer 0.5
			// that is 0.25 × 0.99 = 0.2475. Beyond the limit it recovers toward initFriction.
			if (angle < angleLimit && angle > -angleLimit) friction = Mathf.Lerp(friction, steer*steer*sideFriction, Time.deltaTime * deceleration ) ;
			else friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration ) ;
			// Turning slows the character, but only while speed is above 0.6.
			if (speed > 0.6f) speed -= Time.deltaTime * deceleration ;
			
		} else if (getButtons.left || Input.GetAxis("Horizontal") < 0) {
			if (!Score.poisoned) steer = Mathf.Lerp ( steer, -1, Time.deltaTime * turnSpeed ) ;
			else steer = Mathf.Lerp ( steer, 1, Time.deltaTime * turnSpeed ) ;
			if (angle < angleLimit && angle > -angleLimit) friction = Mathf.Lerp(friction, steer*steer*sideFriction, Time.deltaTime * deceleration ) ;
			else friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration ) ;
			if (speed > 0.6f) speed -= Time.deltaTime * deceleration ;
			
		} else {
			if (smoothTurn) steer = Mathf.Lerp ( steer, 0, Time.deltaTime*turnSpeed ) ;
			else steer = 0 ;
			friction = Mathf.Lerp ( friction, initFriction, Time.deltaTime * acceleration ) ;
			// With no input, speed grows by acceleration per second and is clamped at initSpeed.
			if (speed < initSpeed) speed += Time.deltaTime * acceleration ;
			else speed = initSpeed ;
		}
		turnAngle = steer * turnSpeed ;
		
		// In the air speed decays toward 0, and curVel keeps its last value.
		if (!grounded) speed = Mathf.Lerp(speed,0,Time.deltaTime*deceleration);
		if (grounded) {
			if (bump) return ;
			transform.Rotate(Vector3.up * (turnAngle*Time.deltaTime*30)) ;
			
			Vector3 targetVel = transform.forward * friction;
			// curVel follows forward × friction at rate friction², so with low friction the
			// velocity lags the facing and the character slides.
			curVel = Vector3.Lerp ( curVel, targetVel, (friction * friction) * Time.deltaTime) ;
			if (!noSkidmarks) {
				// Skid particles emit when |steer| is above 0.7 or when curVel is shorter than 80%
				// of friction, meaning it is still catching up.
				if (steer > 0.7f || steer < -0.7f || curVel.sqrMagnitude < (friction* 0.8f) * (friction* 0.8f)) {
					skidRight.SetEmissionRate ( 30 );
					skidLeft.SetEmissionRate ( 30 );
					
				} else {
					skidRight.SetEmissionRate ( 0 );
					skidLeft.SetEmissionRate ( 0 );
				}
			}
		}
		
		// The move is applied in world space whether or not the character is grounded.
		transform.Translate(curVel * speed * Time.deltaTime, Space.World ) ;
		if (transform.position.y < -5) {
			Debug.Log("fell through ground in: "+transform.position);
			bump = true;
			Bump ();
		}
		
		
		// Animation
		GetComponent<Animation>()[walkAnim].speed = speed * 1.2f;
		GetComponent<Animation>()[jogAnim].speed = 1.7f;
		if (speed > 0.1f && speed < 1.8f) GetComponent<Animation>().CrossFade(walkAnim,0.2F);
		else if (speed >= 1.8f) GetComponent<Animation>().CrossFade(jogAnim,0.2F);
		else GetComponent<Animation>().CrossFade(idleAnim,0.2F);
		
	}
	virtual public void OnCollisionEnter (Collision collision) {
		if (fallen) return ;
		// Layer 8 and objects tagged "Score" pass without a crash.
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score" && collision.gameObject.tag != "Parked") {
			bump = true ;
		} else if (collision.gameObject.tag == "Parked") {
			GetComponent<Collider>().enabled = false ;
			gameObject.tag = "Score" ;
			collision.gameObject.tag = "Player" ;
			GetComponent<Rigidbody>().useGravity = false ;
			GetComponent<Rigidbody>().isKinematic = true ;
			carCtrl2 otherScript = null ;
			otherScript = collision.gameObject.GetComponent<carCtrl2>() ; //enable carCtrl for parked car
			otherScript.parked = false ;
			otherScript.enabled = true ;
			follower camScript = null ;
			camScript = GameObject.Find("mainCamRoot").GetComponent<follower>() ;
			camScript.target = collision.gameObject.transform ;
			Score.gameStarted = true ;
			
			Destroy (gameObject) ;
		}
	}
	/// <summary>
	/// Another route into the same crash path as a collision.
	/// </summary>
	virtual public void Blocker () {
		bump = true ;
	}
	virtual public void Bump () {
		// The flag is cleared before acting, so each bump produces only one ragdoll and one
		// explosion.
		if (!bump) return ;
		bump = false ;
		if (skidRight != null && skidLeft != null) {
			// Unparented emitters stay where the crash happened instead of following the body.
			skidRight.transform.parent = null ; //right side skidmarks
			skidLeft.transform.parent = null ; //left side skidmarks
		}
		StartCoroutine(Ragdoll ());
		GameObject ep = Instantiate(exploPrefab ,transform.position,Quaternion.identity) ;
	}
	
	/// <summary>
	/// Copies world pose and active state from src to dst, then recurses into each dst child that
	/// has a same-named direct child under src; unmatched children keep their pose.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst) {
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		
		foreach(Transform child in dst)
		{
			var curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
	/// <summary>
	/// The ray starts 0.1 above the pivot and reaches distToGround + 0.1 down. A hit on anything
	/// not tagged "Ground" returns without changing grounded, so the previous value stays.
	/// </summary>
	virtual public void GroundCheck () {
		if (cheatEnabled) grounded = false;
		else {
			RaycastHit hit ;	
			if (Physics.Raycast(transform.position+new Vector3 (0,0.1f,0), -Vector3.up, out hit, distToGround + 0.1f)) {
				if (hit.collider.tag != "Ground") return ;
				hitName = hit.collider.name ;
				grounded = true ;
			} else grounded = false ;
		}
	}
	
	virtual public IEnumerator ManualRestart () {
		// A new touch or the "r" key restarts, except while an ad or share screen is showing.
		if (Score.adTime || Score.shareScreen) yield break ;
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown("r")) {
			// The flag is set before the 0.1 second wait, and the reload follows it.
			Score.manualRestart = true ;
			yield return new WaitForSeconds(0.1f) ;
			MySceneLoader.Reload();
		}
	}
	/// <summary>
	/// With a share screen it waits 1 second, shows the share buttons, calls Score.Restart and
	/// reloads 2.1 seconds later; otherwise it waits 1.6 seconds and then 1.2 seconds.
	/// </summary>
	virtual public IEnumerator Restart () {
		if (Score.shareScreen) {
			yield return new WaitForSeconds(1f);
			Score.shareButtons = true ;
			Score.Restart ();
			yield return new WaitForSeconds (2.1f);
			MySceneLoader.Reload();
		} else {
			yield return new WaitForSeconds(1.6f);
			Score.Restart ();
			yield return new WaitForSeconds (1.2f);
			MySceneLoader.Reload();
		}
	}
	
	
	/// <summary>
	/// Ends a ragdoll. Every armature transform must carry ragdollRise, because it is called
	/// without a null check. Clearing speed makes the character ramp up again.
	/// </summary>
	virtual public void Animate () {
		print ("on feet again.");
		Component[] allChildren ;
		allChildren = armature.GetComponentsInChildren(typeof(Transform));              
		foreach(Transform child in allChildren)
		{
			child.gameObject.GetComponent<ragdollRise>().Deactivate () ;
			if (child.GetComponent<Rigidbody>()) child.GetComponent<Rigidbody>().isKinematic = true ;
		}
		bump = false ;
		speed = 0 ;
		fallen = false ;
		GetComponent<Animation>().Play("driver_idle") ;
		
	}
	
	// Ragdoll
	
	virtual public IEnumerator Ragdoll () {
		print ("fall...");
		// Update stops driving the character from here on, and animation is stopped so physics can
		// move the bones.
		fallen = true;
		GetComponent<Animation>().Stop() ;
		Component[] childit ;
		childit = armature.GetComponentsInChildren (typeof(Transform));
		foreach (Transform ch in childit) {
			if (ch.GetComponent<Rigidbody>()) ch.GetComponent<Rigidbody>().isKinematic = false ;
		}
		yield return new WaitForSeconds(2);
		
		StartCoroutine (UnRagdoll ());
	}
	
	virtual public IEnumerator UnRagdoll () {
		print ("unrag..");
		// The root's target is moved to the current x and z at height 1, so the character rises
		// where it fell rather than where it started.
		positions[armatureRoot] = new Vector3 (transform.position.x , 1, transform.position.z);
		Component[] childit ;
		childit = armature.GetComponentsInChildren (typeof(Transform));
		i = 0;
		foreach (Transform ch in childit) {
			if (ch.GetComponent<Rigidbody>()) ch.GetComponent<Rigidbody>().isKinematic = true ;
			// Each bone rises to its captured pose, using the same traversal order as Start.
			ch.gameObject.GetComponent<ragdollRise>().Rise(positions[i],rotations[i]);
			i++;
		}
		yield return new WaitForSeconds(1);
		Animate ();
		
	}
	
	virtual public void Main () {
		
	}
}
