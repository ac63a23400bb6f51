/*
 * Drives a car with a drift model that turns its transform and translates it, while a NavMeshAgent
 * supplies only the direction to aim for. TracePlayer, repeated on a timer, sets the agent's
 * destination to the target, or to the start point after game over. Update then steers through
 * AimPlayer, which reads the agent's desiredVelocity. When useWaypoints is set, Way swaps the
 * target for the current waypoint. The bump flag is shared by all of these: a qualifying collision
 * sets it through Respawn or Bump, and while it is set steering and tracing stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class carAi2 : MonoBehaviour {
	
	public bool isPolice;
	
	public bool respawn = true;
	
	Vector3 crashSpot;
	Quaternion crashRotation;
	
	public GameObject crashedCar;
	
	/// <summary>
	/// Captured in Start. Respawn moves the car back here, and after game over a car without
	/// waypoints is sent here.
	/// </summary>
	public Vector3 startpoint;
	Quaternion startrot;
	public float collisionRadius = 1.1f; 
	//ナビメッシュコンポーネント自体
	public NavMeshAgent navMeshComponent;
	/// <summary>
	/// Interval in seconds for TracePlayer. InvokeRepeating reads it once in Start, so changing it
	/// later has no effect.
	/// </summary>
	public float tracingFrequency = 0.1f;
	
	bool bump = false;
	public bool useWaypoints;
	public GameObject exploPrefab;
	public Transform[] waypoints;
	int currentWaypoint=0;
	public float closeDist = 2.0f;
	public float sight=6;
	public bool facingObstacle;
	public float top=7;
	public float right=12;
	public float bottom=-7;
	public float left=-12;
	public Transform player;
	public bool noSkidmarks;
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	public int skidParticleRate=10;
	
	//lets say it drifts a little
	float turnAngle;
	Vector3 curVel = Vector3.zero;
	float steer;
	float initSpeed;
	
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
	
	/// <summary>
	/// Friction as it was at Start; friction eases back to this value whenever the car is not
	/// carving a turn.
	/// </summary>
	float initFriction = 1f;
	public float sideFriction = 0.99f;
	public float friction = 1f;
	
	public int myPaint;
	/// <summary>
	/// Renderers collected once in Start; Visibility toggles only these.
	/// </summary>
	Component[] children;
	Rigidbody rb;
	
	public bool wait;
	// Use this for initialization
	public virtual void Start () 
	{
		wait=true;
		
		
		children=GetComponentsInChildren(typeof(Renderer));
		rb=GetComponent<Rigidbody>();
		startpoint=transform.position;
		startrot=transform.rotation;
		
		Enemy.Calculate(1);
		
		// The integer overload excludes the upper bound, so priorities fall in 60..94 and nearby
		// cars differ in who gives way.
		navMeshComponent.avoidancePriority = Random.Range(60, 95);
		
		if(!player) player=GameObject.FindWithTag("Player").transform;
		initSpeed = speed;
		
		initFriction=friction;
		
		wait=false;
		// First trace after 0.1 s, then every tracingFrequency seconds.
		InvokeRepeating ("TracePlayer", 0.1f, tracingFrequency);
	}
	
	/// <summary>
	/// Sets bump and hides the car, drops a wreck and explosion, and teleports it to its start
	/// pose. It then waits a random time before restoring the agent, collider, physics and
	/// renderers.
	/// </summary>
	public virtual IEnumerator Respawn () 
	{
		bump=true;
		Visibility(false);
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled=false;
		rb.isKinematic=true;

		// The extra point and Enemy.Calculate(-1) balance the Calculate(1) made in Start.
		if(isPolice) 
		{
			//もしポリスを初めて撃つことだったら
			if(!PlayerPrefs.HasKey("OfficerDown")) PlayerPrefs.SetInt("OfficerDown", 1);
			if(GameManager.Instance != null) GameManager.Instance.CarCrash();


            //ポリスカーのために、追加のポイント
            Score.Add(1);

            //横断車を計算
            Enemy.Calculate(-1);
        }

        //ナビがパスを重視、発動ストップ
        if(navMeshComponent != null) navMeshComponent.enabled = false;
		
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
        
		if(exploPrefab)Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
		
		//壊れた車をスポーン
		if(crashedCar) 
		{
			GameObject kolariauto = null;
			kolariauto=Instantiate(crashedCar, transform.position, transform.rotation);
			
			// Hands this car's paint index to the wreck; the DontRequireReceiver option lets a
			// wreck without SetPaint pass silently.
			kolariauto.SendMessage("SetPaint",myPaint,SendMessageOptions.DontRequireReceiver);
		}
		
		//ポリスカー再スポーン
		transform.position=startpoint;
		transform.rotation=startrot;
		// A waypoint car restarts its route from the first point.
		currentWaypoint=0;

		//回復するのに時間をかける
		float odotus=Random.Range(0.6f, 2.2f);
        yield return new WaitForSeconds(odotus);
		
        navMeshComponent.enabled = true;
        // Clears any path left from before the crash; TracePlayer sets a fresh destination on its
        // next tick.
        navMeshComponent.ResetPath();
		
		//回復
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled=true;
		rb.isKinematic=false;
		bump=false;
		Visibility(true);
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Update stays idle until Start has finished and cleared wait.
		if(wait) return;
		
	   // While bumped the car keeps no steering input, and no movement is applied.
	   if(bump )
	   {
		   goRight = false;
		   goLeft = false;
		   
	   }
	   
	   else
	   {
		   
		   //making driftu
	       float forwardAngle = Vector3.Angle( curVel, transform.forward );
	       //make a sweet steering!
	       if( goRight )
	       {
		       // Mathf.Lerp clamps t, so with turnSpeed 180 any frame longer than about 0.0056 s
		       // sets steer straight to 1.
		       steer = Mathf.Lerp(steer, 1, Time.deltaTime * turnSpeed );
		       // Vector3.Angle is never negative, so only the upper bound matters. Below 81
		       // degrees of slip, friction eases toward steer² × sideFriction (0.99 at full lock)
		       // at the slow deceleration rate.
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
	       // At full lock this is 180 × 30 = 5400 degrees per second, so 90 degrees in one frame
	       // at 60 fps.
	       transform.Rotate( Vector3.up * turnAngle * Time.deltaTime * rotationMultiplier );
	
	       // curVel chases this heading at rate friction² × deltaTime, so the velocity lags the
	       // car's facing and the car slides.
	       Vector3 newVel = transform.forward * friction;
	 
	 
	       //make our speed based on how big the friction burst is, friction will gradually reset to itself for constant speed
	       curVel = Vector3.Lerp(curVel, newVel, friction*friction *Time.deltaTime );
				
			// After game over speed eases toward 4, and toward 2 when facing an obstacle.
			// Otherwise it snaps back to the Start value.
			if (Score.gameOver) {
					speed = Mathf.Lerp (speed, 4, Time.deltaTime); 
			} else if (facingObstacle) {
					speed = Mathf.Lerp (speed, 2, Time.deltaTime);
			} else speed = initSpeed;
	
	       // Skids show only past 0.7 steer, and only while curVel is at least 0.8 × friction in
	       // length, which is compared squared.
	       if(!noSkidmarks)
	       if( (steer > .7f || steer < -.7f) && curVel.sqrMagnitude >= friction*.8f*(friction*.8f))
	       {
		       skidRight.SetEmissionRate(skidParticleRate);
		       skidLeft.SetEmissionRate(skidParticleRate);
	       }
	       else
	       {
		       skidRight.SetEmissionRate(0);
		       skidLeft.SetEmissionRate(0);
	       } 
	        
	       transform.Translate(curVel * speed * Time.deltaTime,Space.World);
		   

		   if(useWaypoints) Way();
		   
		   //AI - aim player
		   AimPlayer();
		   
	   }
	}
	
	/// <summary>
	/// Skips retargeting while crashed or facing an obstacle, so the agent keeps its last
	/// destination.
	/// </summary>
	public virtual void TracePlayer () 
	{
		if(bump || facingObstacle) return;
		
		if( Score.gameOver && !useWaypoints) 
		{
			if(navMeshComponent) navMeshComponent.destination = startpoint;
		} 
		else
		if(navMeshComponent) navMeshComponent.destination = player.position;
		
	}
	
	/// <summary>
	/// Compares squared distances, so with closeDist 2 the car advances once it is within 4 square
	/// units. After the last waypoint it wraps to index 0.
	/// </summary>
	public virtual void Way () 
	{
		

		Vector3 waypointPos = waypoints[currentWaypoint].position-transform.position;
		var dist = waypointPos.sqrMagnitude;
		
		if(dist < closeDist*closeDist)
		{
			if(currentWaypoint < waypoints.Length-1) currentWaypoint += 1;
			else currentWaypoint=0;
		}
		
		player = waypoints[currentWaypoint];
		
	}
	
	
	/// <summary>
	/// Example: a desired velocity 30 degrees to the right gives a negative cross-product y. The
	/// angle becomes -30, which is below -0.5, so the car steers right. A zero desired velocity
	/// gives angle 0 and no steering.
	/// </summary>
	public virtual void AimPlayer () 
	{
		Debug.DrawRay (transform.position, navMeshComponent.desiredVelocity, Color.green);
		
		//ナビの機能のうち、単なるターゲットポイントの知識を利用
		float directionPointAngle = Vector3.Angle(navMeshComponent.desiredVelocity, transform.forward);
		
		if(Vector3.Cross(navMeshComponent.desiredVelocity, transform.forward).y < 0 )
	        directionPointAngle *= -1;
		
		if(directionPointAngle>aimLimit)
		{
			goLeft = true;
			goRight = false;
			
		}
		else if(directionPointAngle<-aimLimit)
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
		// Any collider within sight units straight ahead counts as an obstacle.
		if(Physics.Raycast(transform.position, transform.forward , out hit, sight))
		{
			print (gameObject.name + " sees obstacle");
			facingObstacle = true;	
		}
		
	}
	
	//衝突して
	public virtual void OnCollisionEnter( Collision collision )
	{
		
		// Layers 8 and 11 are ignored; Bump moves leftover child pieces onto layer 11.
		if(collision.gameObject.layer != 8 && collision.gameObject.layer!=11)
		{
			if( collision.gameObject.tag=="Explodable")
			{
				collision.gameObject.SendMessage("Splode",0,SendMessageOptions.DontRequireReceiver);	
			}
			
			if(!bump) 
			{
				if(respawn) StartCoroutine(Respawn());
				
				else Bump();
			}
	    }

	}
	
	public virtual void CollisionCheck(Vector3 location, float radius){
		
	}
	
	//車にぶつかるとき
	public virtual void Bump () 
	{
		// Launches the car upward and frees all rotation so it tumbles. It scores police cars, and
		// leaves a wreck or breaks the car apart.
		bump=true;
		
		rb.AddForce(Vector3.up*800);
		
		
		skidRight.SetEmissionRate(0);
		skidLeft.SetEmissionRate(0);
		
		skidRight.transform.parent=null;
		skidLeft.transform.parent=null;
		
		if(isPolice) 
		{
			Score.Add(1);
			
			//横断車を計算
			Enemy.Calculate(-1);
			if(GameManager.Instance != null)GameManager.Instance.CarCrash();
		}
		
		rb.constraints=RigidbodyConstraints.None;
		
		if(!respawn)
		{
			// Lets later collisions from other cars call Splode on this one.
			gameObject.AddComponent<explode>();
			gameObject.tag="Explodable";
		}
		
		
		
		if(exploPrefab) 
		{
			Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
		}
		
		//壊れた車をスポーン
		if(crashedCar) Instantiate(crashedCar, transform.position, transform.rotation);
		else 
		{
			// Without a wreck prefab, the children become Score-tagged pieces on an ignored layer,
			// and the car is scheduled for removal.
			foreach(Transform child in transform)
			{
				child.tag="Score";
				child.gameObject.layer=11;
			}
			
			gameObject.AddComponent<destroySoon>();
			Destroy(this);
		}
	}

	public virtual void Visibility(bool show)
	{
		
		foreach(Component child in children)
			{
				child.GetComponent<Renderer>().enabled = show;	
			}
	}
	
	//破壊する
	public virtual void Destroyed () 
	{
		// Detaches the skid emitters and schedules them for removal on their own.
		skidRight.SetEmissionRate(0);
		skidLeft.SetEmissionRate(0);
		
		skidRight.gameObject.AddComponent<destroySoon>();
		skidLeft.gameObject.AddComponent<destroySoon>();
		
		skidRight.transform.parent=null;
		skidLeft.transform.parent=null;
	}
	
	/// <summary>
	/// Stores the paint index that Respawn later passes to the wreck.
	/// </summary>
	public virtual void MyPaint (int paintti) { myPaint=paintti; }
}
