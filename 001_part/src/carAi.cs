using UnityEngine;

[System.Serializable]
public class carAi : MonoBehaviour
{
    
	bool bump = false;
	public bool useWaypoints;
	public GameObject exploPrefab;
	public Transform[] waypoints;
	int currentWaypoint=0;
	public float closeDist = 2.0f;
	public float sight=6;
	public bool facingObstacle;
	public bool lockTarget;
	public float top=7;
	public float right=12;
	public float bottom=-7;
	public float left=-12;
	public Transform player;
	public bool noSkidmarks;
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	public bool killed;
	
	//lets say it drifts a little
	float turnAngle;
	Vector3 curVel = Vector3.zero;
	float steer;
	float initSpeed;
	float targetSpeed;
	
	//user input
	public bool goRight;
	public bool goLeft;
	public float speed = 5;
	public float acceleration = 1.1f; // after 1 second the car has accelerated to the target speed
	public float deceleration = 0.1f;  // after 10 seconds the car has decelerated to 0 speed
	public float turnSpeed = 180;
	public bool smoothRotate=true;
	public float angleLimit = 81;
	public float aimLimit = 0.5f;
	public int rotationMultiplier = 30; //Counter lags whilst turning, this should help
	
	float initFriction = 1f;
	public float sideFriction = 0.99f;
	public float friction = 1f;
	
	// Use this for initialization
	public virtual void Start () 
	{
		// Registers this car with Enemy.Calculate; nothing in this class ever passes -1 back, so
		// the count only grows here.
		Enemy.Calculate(1);	
		// Throws if no object is tagged "Player" and none was assigned in the inspector.
		if(!player) player=GameObject.FindWithTag("Player").transform;
		
		initSpeed = speed;
		targetSpeed = initSpeed;
		// The car starts from standstill, but Update overwrites speed with initSpeed every frame,
		// so the zero never takes effect while moving.
		speed = 0;
		
		initFriction=friction;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	   
	   // Once bumped or at game over the car stops steering and moving, and its Rigidbody turns
	   // kinematic so physics no longer pushes it.
	   if(Score.gameOver || bump )
	   {
		   goRight = false;
		   goLeft = false;
		   
		   if(GetComponent<Rigidbody>()) GetComponent<Rigidbody>().isKinematic=true;
		   
	   }
	   
	   else
	   {
		   
	       //make a sweet steering!
	       float forwardAngle = Vector3.Angle( curVel, transform.forward );
	       if( goRight )
	       {
		       steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed );
		       // Angle always returns 0..180, so the lower bound never matters; friction drops
		       // toward steer squared times sideFriction only while the drift is under angleLimit.
		       if( forwardAngle<angleLimit && forwardAngle>-angleLimit)
		       friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration );
		       else
		       friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration );
	       }
	       else if( goLeft )
	       {
		       steer = Mathf.Lerp(steer, -1, Time.deltaTime * turnSpeed );
		       if( forwardAngle<angleLimit && forwardAngle>-angleLimit)
		       friction = Mathf.Lerp(friction, steer * steer * sideFriction, Time.deltaTime * deceleration );
		       else
		       friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration );
	       }
	       else
	       {
		       if(smoothRotate) steer = Mathf.Lerp(steer, 0, Time.deltaTime * turnSpeed );
		       else steer=0;
		       friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration );
	       }
	
	       turnAngle = steer * turnSpeed;
	       transform.Rotate( Vector3.up * turnAngle * Time.deltaTime * rotationMultiplier );
	
	       Vector3 newVel = transform.forward * friction;
	 
	 
	       //make our speed based on how big the friction burst is, friction will gradually reset to itself for constant speed
	       curVel = Vector3.Lerp(curVel, newVel, friction*friction *Time.deltaTime );
	 
	       speed = initSpeed;
	
	       if(!noSkidmarks)
	       if( (steer > .7f || steer < -.7f) && curVel.sqrMagnitude >= friction*.8f*(friction*.8f))
	       {
		       skidRight.SetEmissionRate(30);
		       skidLeft.SetEmissionRate(30);
	       }
	       else
	       {
		       skidRight.SetEmissionRate(0);
		       skidLeft.SetEmissionRate(0);
	       } 
	        
	       transform.Translate(curVel * speed * Time.deltaTime,Space.World);
		   
		   //AI - aim player
		   AimPlayer();
		   
		   if(useWaypoints) Way();
		   
		   //checking for obstacles!
		   CheckObstacles();
		   // An obstacle ahead overrides the aim from AimPlayer and always steers left.
		   if(facingObstacle) {goRight = false;
			   goLeft = true;}
	   }
	}
	
	public virtual void Way () 
	{
		

		// Throws if waypoints is empty while useWaypoints is set.
		Vector3 waypointPos = waypoints[currentWaypoint].position-transform.position;
		var dist = waypointPos.sqrMagnitude;
		
		if(dist < closeDist*closeDist)
		{
			if(currentWaypoint < waypoints.Length-1) currentWaypoint += 1;
			else currentWaypoint=0;
		}
		
		// Reuses the player field as the steering target, so the real player reference is lost
		// once waypoints are in use.
		player = waypoints[currentWaypoint];
		
	}
	
	
	public virtual void AimPlayer () 
	{
		
		Vector3 posPlayer = player.position - transform.position;
		float directionPointAngle = Vector3.Angle(posPlayer, transform.forward);
		
		Debug.DrawRay(transform.position, posPlayer * 10, Color.green);
		
		//best way to rotate to point using Physics/Kinematic approach
		float rotAng=1*Time.deltaTime;
		// Turns at most 1 radian per second, so stepAngle stays small and aimLimit of 0.5 degrees
		// is reached with a 30 fps frame of about 1.9 degrees.
		Vector3 slerpAngle = Vector3.RotateTowards(transform.forward, posPlayer,rotAng, 0);
		
		//RotateTowards doesnt give us actual angle but a step size, so we need to calculate for real
		float stepAngle = Vector3.Angle(slerpAngle, transform.forward);
		
		//  find out if the target direction is to our left or right by crossing the vectors and looking at the y component
	    if( Vector3.Cross( slerpAngle, transform.forward).y < 0 )
	        stepAngle *= -1;
		
		if(stepAngle>aimLimit)
		{
			goLeft = true;
			goRight = false;
			
		}
		else if(stepAngle<-aimLimit)
		{
			goRight = true;
			goLeft = false;
		}
		
		else 
		{
			goRight = false;
			goLeft = false;
		}
		
	}
	
	public virtual void CheckObstacles () 
	{
		
		Debug.DrawRay(transform.position, transform.forward * sight, Color.blue);
		
		facingObstacle = false;
        
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(transform.position, transform.forward , out hit, sight))
		{
			facingObstacle = true;	
		}
		
	}
	
	public virtual void OnCollisionEnter( Collision collision )
	{
		
		// Layers 8 and 11 never crash the car; layer 11 is also what crashed parts are moved to in
		// carAi2.
		if(collision.gameObject.layer != 8 && collision.gameObject.layer!=11)
		{
			if( collision.gameObject.tag=="Explodable")
			{
				collision.gameObject.SendMessage("Splode",SendMessageOptions.DontRequireReceiver);	
			}
			
			if(!bump) Bump();
	    }

	}
	
	public virtual void Bump () 
	{
		bump=true;
		
		// Skid emitters stop and are unparented so existing marks stay in place after the children
		// are hidden below.
		skidRight.SetEmissionRate(0);
		skidLeft.SetEmissionRate(0);
		skidRight.transform.parent=null;
		skidLeft.transform.parent=null;
		
		if(GetComponent<Rigidbody>()) Destroy(GetComponent<Rigidbody>());
		if(GetComponent<Collider>()) Destroy(GetComponent<Collider>());
		
			foreach(Transform child in transform)
			{
				child.gameObject.SetActive(false);

			}
			
			// The explosion spawns only when the car is on screen; this throws if there is no
			// Renderer.
			if(GetComponent<Renderer>().isVisible)Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
			
	}
	
	public virtual void Destroyed () 
	{
		skidRight.SetEmissionRate(0);
		skidLeft.SetEmissionRate(0);
		
		skidRight.gameObject.AddComponent<destroySoon>();
		skidLeft.gameObject.AddComponent<destroySoon>();
		
		skidRight.transform.parent=null;
		skidLeft.transform.parent=null;
	}
}
