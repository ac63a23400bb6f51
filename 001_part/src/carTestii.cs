/*
 * Drives a wheeled or wheelless vehicle and turns it into a wreck when it crashes, saving money
 * and records at that moment. Start applies the inspector friction values to the wheel colliders
 * and resets the Score flags. Each frame, Update then runs the blocked countdown, the ground
 * check, the friction fade, motor torque, steering and body tilt. Collisions, GotHit, the blocked
 * timer or falling below y -5 raise the bump flag. Bump consumes that flag once: it writes
 * PlayerPrefs totals and records, calls Score.GameOver, breaks the model into physics pieces and
 * removes this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class carTestii : MonoBehaviour {

	public string vehicleName="vehicle"; //Title of the vehicle you will see in game end and leaderboard
	public bool parked; //have the car stolen or not
	public GameObject crashDummy; //Spawn prefab
	int bulldozerHits=0; //Hits counter for the bulldozer achievement
	bool stopAll; //Are you exploding right now
	public GameObject crashedCar; //Crashed prefab
	Component[] children; //List of child objects on the crashed vehicle object
	bool bump; //Are you crashing right at the moment
	bool blocked; //Are you got hit by Cop Bulldozer
	public GameObject exploPrefab; //Explosion Prefab
	public bool frontShield; //To protect all frontal hits
	public bool sideShield;
	bool posted=false; //Have you posted this crash
	/// <summary>
	/// Set in Start when the Registered preference is zero or below; it keeps Bump from marking a
	/// new time record for posting.
	/// </summary>
	bool dontPost=false;
	string levelScore; //PlayerRefs for the score of the level played
	string levelTime;
	public int kolarimassa=200; //Weight of your suspendless objects in the explosion clouds
	public Collider colli; //Replacement collider for the played vehicle colliders at the end
	public Renderer rendi; //Replacement renderer
	/// <summary>
	/// When false, the prefab-less wreck in Bump only moves child renderers to layer 15 and strips
	/// their tilt components, without adding rigidbodies, forces or colliders.
	/// </summary>
	public bool createMeshColls=true;
	public enum CarDriveType{
		FrontWheelDrive,
		RearWheelDrive,
		FourWheelDrive,
		NoWheels
	}
	public CarDriveType CarDriveSelect;		//select to change between drive types
	public WheelCollider FrontLeftWheel; //Selection for wheel colliders
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public bool grounded=false; //Do you stand on the ground
	public float frontForwardFriction = 1f;
	public float rearForwardFriction = 1f;
	public float frontSidewaysFriction = 0.7f;
	public float rearSidewaysFriction = 0.7f;
	public float frontMinSlip = 0.7f;
	public float rearMinSlip = 0.7f;
	/// <summary>
	/// Lerp rates: frictionLoseSpeed pulls stiffness toward the min-slip values above half of
	/// topSpeed, and frictionRecoverSpeed pulls it back toward the configured values below that.
	/// </summary>
	public float frictionLoseSpeed = 1f;
	public float frictionRecoverSpeed = 1f;
	/// <summary>
	/// Rewritten every Update: 0 by default, then 0.4 while the steer input magnitude is at least
	/// 0.5 and 1 otherwise, then multiplied by speed to give motor torque.
	/// </summary>
	public float throttle=1;
	float maxThrottle=1;
	/// <summary>
	/// Also decays toward zero while blocked, so motor torque fades with it.
	/// </summary>
	public int speed=9999; //What is your speed at accelerating
	public int brakeForce=9999; //And the brake
	public float topSpeed=30; //Speed to go
	public float turnSpeed=6; //Speed to turn
	public Transform carBody; //Body part of the object to tilt in cornering - it can be a child
	public float tiltSmooth=3f; //Tilting smoothness
	public float tiltAngle = 30f; //The speed of tilting
	public float minSpeedForTurning=0.5f; //Do you need to maintain the minimum pace to cornering
	/// <summary>
	/// Steer input used for body lean, forced to 0 with two or more touches or at or below a tenth
	/// of topSpeed.
	/// </summary>
	float tilttaus;
	Rigidbody rb;
	Vector3 curVel;
	Vector3 targetDir;
	Vector3 localVel;
	public Vector3 centerOfMass; //If you need to change the pivot for the object you can do using this
	float blockedTimer=0.9f; //How long you can stay blocked before crashing
	/// <summary>
	/// True only when all four wheel colliders report a ground hit, or always for NoWheels.
	/// </summary>
	bool fourWheelGrounded;
	/// <summary>
	/// Z component of the ground normal under the car, refreshed by GroundCheck only while
	/// grounded.
	/// </summary>
	float kulma;

	// Use this for initialization
	void Start () {
		
		stopAll=false;
		
		if(!PlayerPrefs.HasKey ("ZombieKillCount"))
			PlayerPrefs.SetInt("ZombieKillCount",0); //Achievement check for me
		
		// Per-level keys; for example, a level named City gives City_score and City_time, which
		// Bump compares the run against.
		levelScore=MySceneLoader.loadedLevelName()+"_"+"score";
		levelTime=MySceneLoader.loadedLevelName()+"_"+"time";
		
		// Reset so that a previous run's game-over does not send Update straight into Crash's
		// braking.
		Score.gameOver=false;
		Score.newRecord=false;
		
		//Apply the wheel friction strengths
		
		if(FrontLeftWheel!=null){
			float tempStiffness1 = 0;
			WheelFrictionCurve tempWFC1 = FrontLeftWheel.forwardFriction;
			tempStiffness1 = frontForwardFriction; 
			tempWFC1.stiffness = tempStiffness1; 
			FrontLeftWheel.forwardFriction = tempWFC1;}
		if(FrontRightWheel!=null){
			float tempStiffness2 = 0;
			WheelFrictionCurve tempWFC2 = FrontRightWheel.forwardFriction;
			tempStiffness2 = frontForwardFriction; 
			tempWFC2.stiffness = tempStiffness2; 
			FrontRightWheel.forwardFriction = tempWFC2;}
		if(BackLeftWheel!=null){
			float tempStiffness3 = 0;
			WheelFrictionCurve tempWFC3 = BackLeftWheel.forwardFriction;
			tempStiffness3 = rearForwardFriction; 
			tempWFC3.stiffness = tempStiffness3; 
			BackLeftWheel.forwardFriction = tempWFC3;}
		if(BackRightWheel!=null){
			float tempStiffness4 = 0;
			WheelFrictionCurve tempWFC4 = BackRightWheel.forwardFriction;
			tempStiffness4 = rearForwardFriction; 
			tempWFC4.stiffness = tempStiffness4; 
			BackRightWheel.forwardFriction = tempWFC4;}
		if(FrontLeftWheel!=null){
			float tempStiffness5 = 0;
			WheelFrictionCurve tempWFC5 = FrontLeftWheel.sidewaysFriction;
			tempStiffness5 = frontSidewaysFriction; 
			tempWFC5.stiffness = tempStiffness5; 
			FrontLeftWheel.sidewaysFriction = tempWFC5;}
		if(FrontRightWheel!=null){
			float tempStiffness6 = 0;
			WheelFrictionCurve tempWFC6 = FrontRightWheel.sidewaysFriction;
			tempStiffness6 = frontSidewaysFriction; 
			tempWFC6.stiffness = tempStiffness6; 
			FrontRightWheel.sidewaysFriction = tempWFC6;}
		if(BackLeftWheel!=null){
			float tempStiffness7 = 0;
			WheelFrictionCurve tempWFC7 = BackLeftWheel.sidewaysFriction;
			tempStiffness7 = rearSidewaysFriction; 
			tempWFC7.stiffness = tempStiffness7; 
			BackLeftWheel.sidewaysFriction = tempWFC7;}
		if(BackRightWheel!=null){
			float tempStiffness8 = 0;
			WheelFrictionCurve tempWFC8 = BackRightWheel.sidewaysFriction;
			tempStiffness8 = rearSidewaysFriction; 
			tempWFC8.stiffness = tempStiffness8; 
			BackRightWheel.sidewaysFriction = tempWFC8;}
		
		rb=GetComponent<Rigidbody>();
		// Replaces the automatically computed centre of mass with the inspector value, in local
		// space.
		rb.centerOfMass=centerOfMass;
		// StartEngine later clears the parked flag but leaves this tag in place.
		if(parked)
			gameObject.tag="Parked";
		
		// A value of 1 means nothing is waiting to be posted; Bump sets it to 0 when a new time
		// record is made.
		if(!PlayerPrefs.HasKey ("Posted"))
			PlayerPrefs.SetInt("Posted",1);
		
		posted=false;
		dontPost=false;
		
		// GetInt returns 0 for a missing key, so an unset Registered preference also disables
		// posting.
		if(PlayerPrefs.GetInt ("Registered")<=0)
			dontPost=true;
	}
	
	void Update () {
		
		// While blocked, speed decays every frame: 9999 with deltaTime 0.016 becomes
		// (int)(9999*0.9808) = 9807. Once blockedTimer runs out, bump is raised unless the run has
		// already stopped.
		if (blocked) {
		
			speed=(int)Mathf.Lerp((float)speed,(float)0,Time.deltaTime*1.2f);
			
			if(blockedTimer>0)
				blockedTimer -= Time.deltaTime;
			else
				if(!stopAll)
					bump = true;
		}
		// Parked cars skip both driving and Bump, but the blocked countdown above still runs for
		// them.
		if(parked)
			return;
		
		// Bump must run before the stopAll check because Bump itself sets stopAll; it returns at
		// once when bump is false.
		if (bump) 
			Bump ();
		if (stopAll || core.isPaused)
			return;
		
		// Throttle is reset every frame, but motor torque is only written in the grounded branch
		// below, so the wheels otherwise keep their last torque.
		throttle=0;
		// Once the game is over, Crash applies full brakes every frame instead of driving.
		if(Score.gameOver)
			Crash();
		else{
		
			// Above half of topSpeed (15 with the default 30), sideways stiffness on all wheels
			// and forward stiffness on the rear wheels ease toward the min-slip values so the car
			// slides. Below it, they ease back to the configured values.
			if (rb.velocity.magnitude > topSpeed * 0.5f) {
				if(FrontLeftWheel!=null){
				float tempStiffness1 = 0;
				WheelFrictionCurve tempWFC1 = FrontLeftWheel.sidewaysFriction;
				tempStiffness1 = Mathf.Lerp(FrontLeftWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC1.stiffness = tempStiffness1; 
				FrontLeftWheel.sidewaysFriction = tempWFC1;}
				if(FrontRightWheel!=null){
				float tempStiffness2 = 0;
				WheelFrictionCurve tempWFC2 = FrontRightWheel.sidewaysFriction;
				tempStiffness2 = Mathf.Lerp(FrontRightWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC2.stiffness = tempStiffness2; 
				FrontRightWheel.sidewaysFriction = tempWFC2;}
				if(BackLeftWheel!=null){
				float tempStiffness3 = 0;
				WheelFrictionCurve tempWFC3 = BackLeftWheel.sidewaysFriction;
				tempStiffness3 = Mathf.Lerp(BackLeftWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC3.stiffness = tempStiffness3; 
				BackLeftWheel.sidewaysFriction = tempWFC3;
				float tempStiffness4 = 0;
				WheelFrictionCurve tempWFC4 = BackLeftWheel.forwardFriction;
				// Each step closes a fraction fixedDeltaTime*frictionLoseSpeed of the gap; with
				// 0.02 and 1, a stiffness of 1.0 heading to 0.7 becomes 0.994.
				tempStiffness4 = Mathf.Lerp(BackLeftWheel.forwardFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC4.stiffness = tempStiffness4; 
				BackLeftWheel.forwardFriction = tempWFC4;}
				if(BackRightWheel!=null){
				float tempStiffness5 = 0;
				WheelFrictionCurve tempWFC5 = BackRightWheel.sidewaysFriction;
				tempStiffness5 = Mathf.Lerp(BackRightWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC5.stiffness = tempStiffness5; 
				BackRightWheel.sidewaysFriction = tempWFC5;
				float tempStiffness6 = 0;
				WheelFrictionCurve tempWFC6 = BackRightWheel.forwardFriction;
				tempStiffness6 = Mathf.Lerp(BackRightWheel.forwardFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed); 
				tempWFC6.stiffness = tempStiffness6; 
				BackRightWheel.forwardFriction = tempWFC6;}
			} else {
				if(FrontLeftWheel!=null){
				float tempStiffness1 = 0;
				WheelFrictionCurve tempWFC1 = FrontLeftWheel.sidewaysFriction;
				tempStiffness1 = Mathf.Lerp(FrontLeftWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC1.stiffness = tempStiffness1; 
				FrontLeftWheel.sidewaysFriction = tempWFC1;}
				if(FrontRightWheel!=null){
				float tempStiffness2 = 0;
				WheelFrictionCurve tempWFC2 = FrontRightWheel.sidewaysFriction;
				tempStiffness2 = Mathf.Lerp(FrontRightWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC2.stiffness = tempStiffness2; 
				FrontRightWheel.sidewaysFriction = tempWFC2;}
				if(BackLeftWheel!=null){
				float tempStiffness3 = 0;
				WheelFrictionCurve tempWFC3 = BackLeftWheel.sidewaysFriction;
				tempStiffness3 = Mathf.Lerp(BackLeftWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC3.stiffness = tempStiffness3; 
				BackLeftWheel.sidewaysFriction = tempWFC3;
				float tempStiffness4 = 0;
				WheelFrictionCurve tempWFC4 = BackLeftWheel.forwardFriction;
				tempStiffness4 = Mathf.Lerp(BackLeftWheel.forwardFriction.stiffness, rearForwardFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC4.stiffness = tempStiffness4; 
				BackLeftWheel.forwardFriction = tempWFC4;}
				if(BackRightWheel!=null){
				float tempStiffness5 = 0;
				WheelFrictionCurve tempWFC5 = BackRightWheel.sidewaysFriction;
				tempStiffness5 = Mathf.Lerp(BackRightWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC5.stiffness = tempStiffness5; 
				BackRightWheel.sidewaysFriction = tempWFC5;
				float tempStiffness6 = 0;
				WheelFrictionCurve tempWFC6 = BackRightWheel.forwardFriction;
				tempStiffness6 = Mathf.Lerp(BackRightWheel.forwardFriction.stiffness, rearForwardFriction, Time.fixedDeltaTime * frictionRecoverSpeed); 
				tempWFC6.stiffness = tempStiffness6; 
				BackRightWheel.forwardFriction = tempWFC6;}
			}
		
			
			// refer to local velocity
			localVel = transform.InverseTransformDirection (GetComponent<Rigidbody> ().velocity);
			
			// Releases any brakes that Crash applied; NoWheels vehicles are skipped.
			if(CarDriveSelect!=CarDriveType.NoWheels){
			FrontLeftWheel.brakeTorque=0;
			FrontRightWheel.brakeTorque=0;
			BackLeftWheel.brakeTorque=0;
			BackRightWheel.brakeTorque=0;}
		
			// Torque and steering below apply only while grounded, which needs at least one driven
			// wheel on the ground.
			GroundCheck ();
			if (grounded && !blocked && !bump) {
			
				// Hard steering, at half of full input or more, cuts throttle to 0.4, so a speed
				// of 9999 gives a torque of 3999.6 instead of 9999.
				if(Mathf.Abs(getButtons.steer)>=0.5f)
					throttle = 0.4f;
				else
					throttle = 1f;
			
				
				// Only the driven wheels get torque; the others keep whatever motorTorque they
				// already had.
				if (CarDriveSelect == CarDriveType.FrontWheelDrive){
					FrontLeftWheel.motorTorque = speed * throttle;
					FrontRightWheel.motorTorque = speed * throttle;
				}
				else if (CarDriveSelect == CarDriveType.RearWheelDrive){
					BackLeftWheel.motorTorque = speed * throttle;
					BackRightWheel.motorTorque = speed * throttle;
				}
				else if (CarDriveSelect == CarDriveType.FourWheelDrive){
					FrontLeftWheel.motorTorque = speed * throttle;
					FrontRightWheel.motorTorque = speed * throttle;
					BackLeftWheel.motorTorque = speed * throttle;
					BackRightWheel.motorTorque = speed * throttle;
				}

			
				// The steering angle shrinks with speed: the divisor is speed/15 clamped to 1..20.
				// Full input gives 35 degrees up to 15 units per second, 17.5 at 30, and never
				// less than 1.75.
				if(FrontLeftWheel!=null)
					FrontLeftWheel.steerAngle = 35*getButtons.steer / (Mathf.Clamp(rb.velocity.magnitude/15, 1, 20) ) ;
				if(FrontRightWheel!=null)
					FrontRightWheel.steerAngle = 35*getButtons.steer / (Mathf.Clamp(rb.velocity.magnitude/15, 1, 20) ) ;
			
				
				Tilting();

			}
			// Falling below y -5 counts as a crash.
			if(transform.position.y<-5)
				{ bump = true; Bump(); }
		}
	}
	
	/// <summary>
	/// Leans carBody about its local Z axis: tilt = steer * tiltAngle * clamp(speed, 0.1, 10) / 10.
	/// Full steer with tiltAngle 30 gives 30 degrees at speed 10 or more and 15 at speed 5. Slerp
	/// moves the body a fraction fixedDeltaTime*tiltSmooth of the way on each call.
	/// </summary>
	public virtual void Tilting(){
		if(Input.touchCount<=1)
			if(rb.velocity.magnitude>topSpeed/10)
				tilttaus = getButtons.steer;
			else
				tilttaus = 0;
		else
			tilttaus = 0;
		
			float tilt = tilttaus * tiltAngle * Mathf.Clamp(rb.velocity.magnitude,0.1f,10);
			tilt/=10;
			Quaternion newRotation = Quaternion.Euler(0, 0, tilt);
			// carBody is optional; without it the tilt is computed but never applied.
			if(carBody)
				carBody.localRotation = Quaternion.Slerp(carBody.localRotation, newRotation, Time.fixedDeltaTime * tiltSmooth);			                                      
	}
	
	/// <summary>
	/// Sets fourWheelGrounded and grounded from wheel ground hits and, when grounded, samples the
	/// ground normal into kulma. Each call overwrites wheelh and nothing reads it; only the boolean
	/// results matter.
	/// </summary>
	public virtual void GroundCheck(){
		
		WheelHit wheelh = new WheelHit();
		
		if(CarDriveSelect!=CarDriveType.NoWheels){
			// && short-circuits, so the first wheel without a hit ends the check as false.
			if(BackLeftWheel.GetGroundHit(out wheelh) &&
			BackRightWheel.GetGroundHit(out wheelh) &&
			FrontLeftWheel.GetGroundHit(out wheelh) &&
			FrontRightWheel.GetGroundHit(out wheelh))
				fourWheelGrounded = true;
	else fourWheelGrounded = false;
		}else fourWheelGrounded = false;
			
		// grounded needs only one driven wheel touching: either front wheel for front drive,
		// either rear wheel for rear drive, or any of the four for four-wheel drive.
		if(CarDriveSelect==CarDriveType.FrontWheelDrive){
			if(FrontLeftWheel.GetGroundHit(out wheelh) || FrontRightWheel.GetGroundHit(out wheelh))
				grounded = true;
			else grounded = false;
		}
		else if(CarDriveSelect==CarDriveType.RearWheelDrive){
			if(BackLeftWheel.GetGroundHit(out wheelh) || BackRightWheel.GetGroundHit(out wheelh))
				grounded = true;
			else grounded = false;
		}
		else if(CarDriveSelect==CarDriveType.FourWheelDrive){
			if(BackLeftWheel.GetGroundHit(out wheelh) || BackRightWheel.GetGroundHit(out wheelh) || 
			FrontLeftWheel.GetGroundHit(out wheelh) || FrontRightWheel.GetGroundHit(out wheelh))
				grounded = true;
			else grounded = false;
		}else if(CarDriveSelect==CarDriveType.NoWheels){
			// Wheelless vehicles always count as grounded on all wheels.
			grounded=true;
			fourWheelGrounded=true;
		}
		
		if(grounded){
			RaycastHit hit = new RaycastHit();
			// Casts straight down from the car's origin with no range limit; if nothing is hit,
			// kulma keeps its last value.
			if(Physics.Raycast(transform.position,-transform.up,out hit))
				kulma = hit.normal.z;
		}
	}
	
	//----------------> Universal ----------

	public virtual void StartEngine(){
		// Takes the car into use: it registers the name with Score, clears parked so Update starts
		// driving, plays any engine audio, asks other components for Achieve and adds one to
		// StolenCars.
		Score.CurrentVehicle(vehicleName);
		parked=false;
		if(GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play ();
		gameObject.SendMessage("Achieve",SendMessageOptions.DontRequireReceiver);
		int stolenCars = 0;
		stolenCars=PlayerPrefs.GetInt ("StolenCars");
		stolenCars++;
		PlayerPrefs.SetInt ("StolenCars",stolenCars);
	}
	
	///<summary>
	///OnCollisionEnter is called when this collider/rigidbody has begun
	///touching another rigidbody/collider.
	///</summary>
	///<param name="collision">The Collision data associated with this collision event.</param>
	/// Kills or destroys the car
	public virtual IEnumerator  OnCollisionEnter ( Collision collision ) {
		
		// As a coroutine, the handler can wait between wreck pieces below. Hits from layers 8 and
		// 11, or from an object named driver, leave a parked car intact.
		if(parked){
			if(collision.gameObject.layer!=8 && collision.gameObject.layer!=11 && collision.gameObject.name!="driver"){	//Check if must be crashed
				// With a crashed prefab, the model is swapped for it: physics is removed, the
				// layer becomes 15, the renderer is hidden and every direct child is deactivated.
				if(crashedCar!=null){
					if(rb)
						Destroy(rb);
					gameObject.layer=15;
					Instantiate(crashedCar,transform.position,transform.rotation);
					if(rendi)
						rendi.enabled=false;
					foreach(Transform child in transform){
						child.gameObject.SetActive(false);
					}
				}
				else{
					// Without one, the model falls apart. Each renderer child gets the root's tag,
					// a rigidbody, a small explosion push, a convex mesh collider if it had no
					// collider, a carving NavMeshObstacle and layer 15.
					gameObject.layer=15;
					if(colli)
						Destroy (colli);
					if(rb)
						Destroy (rb);
					if(rendi)
						rendi.enabled=false;
					
					children = GetComponentsInChildren(typeof(Renderer));
					for(int i=0;i<children.Length;i++){
							(children[i] as Renderer).gameObject.tag = gameObject.tag;
						if((children[i] as Renderer).gameObject.GetComponent<Rigidbody>() == null){
						(children[i] as Renderer).gameObject.AddComponent(typeof(Rigidbody));}
						(children[i] as Renderer).gameObject.GetComponent<Rigidbody>().AddExplosionForce(180f, transform.position, 3.5f, 3.0f);
						
						if((children[i] as Renderer).gameObject.GetComponent<Collider>()==null){
						(children[i] as Renderer).gameObject.AddComponent(typeof(MeshCollider));
						(children[i] as Renderer).gameObject.GetComponent<MeshCollider>().convex = true;
						}
						
						if((children[i] as Renderer).gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>()==null){
						(children[i] as Renderer).gameObject.AddComponent(typeof(UnityEngine.AI.NavMeshObstacle));
						}
						(children[i] as Renderer).gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().carving = true;
						(children[i] as Renderer).gameObject.layer = 15;
						
						// Parts are released 0.04 s apart, so a model with 25 renderer parts takes
						// about one second to break up.
						yield return new WaitForSeconds(0.04f);
					}
				}
				if (crashDummy != null)
					Instantiate (crashDummy, transform.position + new Vector3 (0, 1, 1), transform.rotation);
				if(exploPrefab!=null)
					Instantiate (exploPrefab, transform.position, Quaternion.identity);
				// Removes only this component; the object and its pieces stay in the scene.
				Destroy (this);
			}
		}
		
		// For a driving car, the hit must come from outside layer 8, not be tagged Score, not be
		// named driver, and arrive before the game is over.
		if(collision.gameObject.layer!=8 && collision.gameObject.tag!="Score" &&
		   !Score.gameOver && collision.gameObject.name!="driver"){		//check if collistion not the player
			// The front shield only absorbs tagged objects other than Tank; untagged or Tank hits
			// always go on to raise bump.
			if(frontShield &&collision.gameObject.tag!="Untagged" && collision.gameObject.tag!="Tank"){ //Scrape some frontal hits
				// After normalising, z > 0 means ahead of the car and |x| < 0.6 bounds the cone.
				// For example, (0.5, 0, 2) gives x 0.24 and z 0.97 and is absorbed, while (2, 0,
				// 1) gives x 0.89 and crashes.
				Vector3 relativePosition=transform.InverseTransformPoint(collision.contacts[0].point);	// get relativePosition the collision point
				relativePosition.Normalize();					// normalize the vector once, not every time in every"if"
				if(relativePosition.z > 0) // in front of the car
				if (relativePosition.x < 0.6f && relativePosition.x > -0.6f)	// check left and right
				{
					// A bulldozer counts each absorbed Enemy hit; the tenth hit sets
					// BlueCollarHero to 1 if it is not already set.
					if(collision.gameObject.tag == "Enemy" && vehicleName=="bulldozer"){
						//stay
						bulldozerHits++;
						if(bulldozerHits>=10)
							if(PlayerPrefs.GetInt("BlueCollarHero")<1)
								PlayerPrefs.SetInt ("BlueCollarHero",1);
					}
					// Ends the handler without raising bump, so a shielded hit costs nothing.
					yield break;
				}
			}
			// Only raises the flag; Bump, called from Update, does the actual crash.
			bump = true;
		}
	}
	
	/// <summary>
	/// Lets other scripts force a crash; the call is ignored once the game is over.
	/// </summary>
	public virtual void GotHit(){
		if(!Score.gameOver)
		bump = true;
	}
	
	/// <summary>
	/// Starts the blocked state: it frees all rigidbody constraints, informs Score and sets
	/// godmode. Update then decays speed and raises bump after blockedTimer runs out.
	/// </summary>
	public virtual void Blocker(){
		blocked = true;
		rb.constraints=RigidbodyConstraints.None;
		Score.Blocked();
		Score.godmode=true;
	}
	
	/// <summary>
	/// Ends a blocked run by calling Score.GameOver directly without calling Bump itself; it only
	/// acts while blocked.
	/// </summary>
	public virtual void Blocked(){
 
		if (blocked == false)
			return;
		
		stopAll=true;
		
		blocked = false;
		
		Score.GameOver();
	}
	
	
	// The forses applied to all object when car crashes
	public virtual void Bump(){
		// The guard, together with the reset of bump below, makes Bump act only once per raised
		// flag.
		if(bump==false)
			return;
		
		print ("bumping");
		// stopAll halts Update's driving and keeps the blocked timer from raising bump again.
		stopAll = true;
		bump = false;
		// Save score to PlayerPrefs
		if(!PlayerPrefs.HasKey("WreckedCarCount"))
			PlayerPrefs.SetInt ("WreckedCarCount",0);
		// Adds this run's Score.score to a running total.
		PlayerPrefs.SetInt ("WreckedCarCount",PlayerPrefs.GetInt ("WreckedCarCount")+Score.score);
		
		int totalMoney=0;
		int plusMoney=0;
		int tInc=0;
		plusMoney=Score.bonusSumma;
		if(PlayerPrefs.HasKey ("totalMoney"))
			totalMoney=PlayerPrefs.GetInt ("totalMoney");
		// tInc = ceil(floor(time/bonusPorras)^2 / bonusRajoitin), at least 0, and plusMoney =
		// bonusSumma*tInc + floor(time*bonusHilut). With time 45, bonusPorras 10, bonusRajoitin 5,
		// bonusSumma 2 and bonusHilut 0.5, this gives timeInc 4, tInc 4 and 2*4+22 = 30.
		float timeInc = Mathf.Floor(Score.time/Score.bonusPorras);
		float thxibonus = Mathf.Floor(Score.time*Score.bonusHilut);
		tInc=(int)Mathf.Ceil(timeInc*timeInc/Score.bonusRajoitin);
		if(tInc<0)
			tInc=0;
		plusMoney *= tInc;			//Line all these precalculated bonusses to PlayerPrefs
		plusMoney=(int)(plusMoney+thxibonus);
		// A run that never started earns nothing, but plusMoney is still stored as this run's
		// earnings.
		if(!Score.gameStarted)
			plusMoney=0;
		PlayerPrefs.SetInt ("plusMoney", plusMoney);
		totalMoney+=plusMoney;
		PlayerPrefs.SetInt ("totalMoney",totalMoney);
		
		PlayerPrefs.Save();
		
		if(DataManager.Instance != null)
			DataManager.Instance.UpdateBank();
		
		// Keeps the best score per level; GetInt gives 0 for a new level, so any positive score is
		// stored.
		if(Score.score>PlayerPrefs.GetInt (levelScore))
			PlayerPrefs.SetInt (levelScore,Score.score);
		
		//new highscore?
		if(Score.time>PlayerPrefs.GetFloat (levelTime)){
		
			// A longer survival time is a record: it is saved, passed to DataManager if present,
			// flags newRecord and shows the share screen above shareTolerance.
			PlayerPrefs.SetFloat (levelTime,Score.time);
			PlayerPrefs.Save();
			
			if(DataManager.Instance != null)
				DataManager.Instance.SetHighscore(MySceneLoader.loadedLevelName(),Score.time);
			Score.newRecord=true;
			
			if(Score.time>Score.shareTolerance)
				Score.shareScreen =true;

			//Mark the record for posting
			if(!dontPost){
				// Posted is set to 0 and read straight back, so Post runs whenever posting is
				// allowed and this component has not posted yet.
				PlayerPrefs.SetInt ("Posted",0);
				PlayerPrefs.Save();
				if(posted==false)
				if(PlayerPrefs.GetInt ("Posted")<1)
					Post();
			}
		}
		// Game over is declared after all saving and before the model is wrecked.
		Score.GameOver();
		  
		Transform child;
		// Mirrors the parked wreck in OnCollisionEnter, but the replacement collider becomes a
		// trigger instead of being destroyed, and there is no delay between parts.
		if(crashedCar!=null){
			if(rb)
				Destroy(rb);
			gameObject.layer=15;
			if(colli)
				colli.isTrigger=true;
			foreach(Transform child2 in transform){
				child = child2;
				child.gameObject.SetActive(false);
			}
			Instantiate(crashedCar,transform.position,transform.rotation);
			if(rendi)
				rendi.enabled=false;
		}
		else{
			if(rb)
				Destroy (rb);
			if(colli)
				colli.isTrigger=true;
			gameObject.layer=15;
			if(rendi)
				rendi.enabled=false;
			
			children = GetComponentsInChildren(typeof(Renderer));
			// Every renderer child moves to layer 15 and loses its tilt component, whatever
			// createMeshColls says.
			for(int i=0;i<children.Length;i++){
				(children[i] as Renderer).gameObject.layer=15;
					if((children[i] as Renderer).gameObject.GetComponent<tilt>())
						Destroy(((children[i] as Renderer).gameObject.GetComponent<tilt>()));
			}
			
			// Each piece gets a rigidbody of mass kolarimassa, a random torque and push, and an
			// impulse explosion of 660 within radius 2.7. It also gets a convex mesh collider if
			// it had none, plus a carving NavMeshObstacle.
			if(createMeshColls)
			for(int i=0;i<children.Length;i++){
				if((children[i] as Renderer).gameObject.GetComponent<Rigidbody>()==null)
				(children[i] as Renderer).gameObject.AddComponent(typeof(Rigidbody));
				(children[i] as Renderer).gameObject.GetComponent<Rigidbody>().mass=kolarimassa; //Set the objects mass
				(children[i] as Renderer).gameObject.GetComponent<Rigidbody>().AddTorque((transform.forward*Random.value),ForceMode.Impulse);
				(children[i] as Renderer).gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(Random.value,Random.value,Random.value)*600,ForceMode.Impulse);
				(children[i] as Renderer).gameObject.GetComponent<Rigidbody>().AddExplosionForce(660f, transform.position,2.7f,3.0f,ForceMode.Impulse);
				
				if((children[i] as Renderer).gameObject.GetComponent<Collider>()==null){
				(children[i] as Renderer).gameObject.AddComponent(typeof(MeshCollider));
				(children[i] as Renderer).gameObject.GetComponent<MeshCollider>().convex = true;
				}
				
				(children[i] as Renderer).gameObject.AddComponent(typeof(UnityEngine.AI.NavMeshObstacle));
				(children[i] as Renderer).gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().carving = true;
			}
		}
		
		if (crashDummy != null)
			Instantiate (crashDummy, transform.position + new Vector3 (0, 1, 1), transform.rotation);
			// Destroy(this) runs on every crash, with or without an explosion prefab.
			if(exploPrefab!=null)
				Instantiate (exploPrefab, transform.position, Quaternion.identity);
			Destroy (this);
	}
	
	public virtual void Post(){
		posted=true;
	}
	
	/// <summary>
	/// Brakes all four wheels with brakeForce; Update calls it every frame after game over. It is
	/// skipped for NoWheels, which has no wheel colliders.
	/// </summary>
	public virtual void Crash(){
		if(CarDriveSelect==CarDriveType.NoWheels)
			return;
		BackLeftWheel.brakeTorque = brakeForce;
		BackRightWheel.brakeTorque = brakeForce;
		FrontLeftWheel.brakeTorque = brakeForce;
		FrontRightWheel.brakeTorque = brakeForce;
	}
	
	/// <summary>
	/// Returns at once without doing anything.
	/// </summary>
	public virtual void Main(){
		return;
	}
}
