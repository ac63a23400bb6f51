/*
 * Flies toward a point above its target, bobbing and spinning, and steers around layer-12 objects
 * within 10 units. While the target is within shootDist, it fires at a jittered aim point. Each
 * frame Update restores speed, updates the laser line, shoots, hovers and moves. The first
 * collision outside layer 8 drops it with an explosion and removes it from the enemy count.
 */
using UnityEngine;

[System.Serializable]
public class ufoAI : MonoBehaviour {

public Transform target;

public float zOffset;
public float speed = 4.5f;
/// <summary>
/// Holds the randomized base speed; Fire zeroes speed for a frame and Update restores it from here.
/// </summary>
private float initSpeed = 1.0f;
public float height = 7.0f; // offset height from player
private Vector3 dir;
private Vector3 dodgeDir = new Vector3(0,0,0);

public Rigidbody rb;

private float spinSpeed = 1.16f;

public GameObject exploPrefab;

public bool bump = false;

// Gun
public GameObject ammus;
public float aimRate = 0.4f;
public float fireRate = 0.15f;
private float lastAim = 0.0f;
private float lastShot = 0.0f;
public bool firing = false;

// Distance
private float dist;
public float shootDist = 6f;

public float unsharpFactor = 0.5f;

// Kelluu tasaisin väliajoin paikallaan
public float hoverHeight = 1.9f;
public float hoverSpeed = 0.33f;
/// <summary>
/// Base height captured in Start; Hover overwrites height around it.
/// </summary>
private float startY;

// Lasersight
public LineRenderer line;
public Material lineMaterial;
public Ray ray;
public bool friendly = false;


private Vector3 aim;
/// <summary>
/// Seconds the laser line stays visible; Fire resets it to 0.2.
/// </summary>
private float laserDuration = 0.1f;

public bool close = false;

public AudioSource myAudio;
	
// Use this for initialization
public virtual void Start () {
	startY = height;
	// E.g. a speed of 4.5 becomes a value between 2.5 and 6.5.
	speed = Random.Range(speed-2, speed+2);
	initSpeed = speed;
	if(!rb) rb = GetComponent<Rigidbody>();
	
	if(target == null && GameObject.FindWithTag("Player") != null)
		target = GameObject.FindWithTag("Player").transform;
	else if(target == null && Score.target != null)
		target = Score.target;
	
	    if (target != null) {
		    dir = target.forward; // haetaan pelaajan etappi
	  	    dir.Normalize();
		}
		// construct ray
		line = GetComponent<LineRenderer>();
		line.SetVertexCount(2);
	    line.SetWidth(0.2F, 0.95F);
	    line.enabled = false;

        // Counts this enemy in; the first qualifying collision counts it out again.
        Enemy.Calculate(1);
}

// Update is called once per frame
 public virtual void Update () {
 	// Reset speed to make sure it is reset after being limited from firing
	speed = initSpeed;
	
	// Shorten the remaining laser duration by time deltatime, then hide the ray
	if(laserDuration <= 0){
		line.enabled = false;
	}else{
		if(firing) line.enabled = true;
		laserDuration -= Time.deltaTime; // Lower RD value by the time delta value (in seconds)
	}
	
	if(!friendly) ShootPlayer();
	Hover();
	Move();

}

public virtual void Move () {
	if(bump) return;
	rb.angularVelocity = Vector3.up * spinSpeed;
	if (target == null) { 
		Debug.Log("target missing");
		// Waits until an object is tagged Player.
		if (GameObject.FindWithTag("Player") == null) return;
		target = GameObject.FindWithTag("Player").transform;
	}
	if(Score.gameOver) return;

	// dir points at a spot height above the target and keeps the full distance as its length.
	dir = new Vector3(target.position.x, target.position.y + height, target.position.z) - transform.position;
	WatchOut();

	if(dir.x > 0){ // spin left
		spinSpeed = Mathf.Lerp(spinSpeed, 1.16f, Time.deltaTime);
	}else{ // spin right
		spinSpeed = Mathf.Lerp(spinSpeed, -1.16f, Time.deltaTime);
	}
	
	// Draw debug line
	Debug.DrawRay(transform.position, dir, Color.red);
	
	float step = speed * Time.deltaTime;
			
	// Normalizing makes the step independent of distance. Far away, the unnormalized dir outweighs
	// dodgeDir, which is at most 30 long; up close, the dodge dominates.
	var combinedWay = dir + dodgeDir;
	combinedWay.Normalize();

	transform.Translate(combinedWay * step, Space.World);
}

public virtual void WatchOut() {
	dodgeDir = Vector3.zero;
	close = false;
	Collider[] hitColliders = Physics.OverlapSphere(transform.position, 10f);
	foreach (var item in hitColliders) 
	{
		if (item.gameObject.layer == 12 && item.gameObject != gameObject && item.gameObject.transform.parent != gameObject.transform)
		{
			close = true;
            // Horizontal push away from the obstacle, weighted twice the heading; with several
            // obstacles only the last one checked is kept.
            dodgeDir = new Vector3(transform.position.x, 0, transform.position.z) - new Vector3(item.gameObject.transform.position.x, 0, item.gameObject.transform.position.z);
            dodgeDir = dodgeDir.normalized * 2 + dir.normalized;
            dodgeDir *= 10;
			Debug.Log("ufo sees obstacle: "+item.gameObject.name);
		}
	}
	Debug.DrawRay(transform.position, dodgeDir, Color.green);
	
}

public virtual void ShootPlayer () {
	if(Score.gameOver || bump || target == null) return;
	
	// check if in range
	Vector3 targetDir = target.position - transform.position;
	dist = targetDir.sqrMagnitude;
	
	// Compares squared distances to skip a square root, so a shootDist of 6 fires within a squared
	// distance of 36.
	if (dist < shootDist * shootDist && dist > -(shootDist * shootDist)){
        firing = true;
    }else{
        firing = false;
    }
    
    Aim();
    if(firing) Fire();
}

public virtual void Aim () {
    // Update the crosshair location
    if (Time.time > aimRate + lastAim) {
    	
	    // Refreshed at most every aimRate seconds and jittered by up to unsharpFactor on x and z,
	    // so shots land near rather than on the target.
	    aim = (target.position + new Vector3(Random.Range(-unsharpFactor, unsharpFactor), 0f, Random.Range(-unsharpFactor, unsharpFactor)));
        	
        lastAim = Time.time;
    }
}

public virtual void Fire () {
    speed = 0;
    
    if (Time.time > fireRate + lastShot) {
    	if(myAudio != null){
	    	myAudio.pitch = Random.Range(0.87f, 1.15f);
	        myAudio.Play();
        }
	        
        
        laserDuration = 0.2f;
        
		// Set the start position for the ray
		line.SetPosition(0, transform.position);
		
		// Set crosshair position
		line.SetPosition(1, aim);
    
        // Update gun
		GameObject newLaserBolt = null;
		// The bolt appears directly at the aim point, and ufoBullet applies its damage there on
		// spawn.
		newLaserBolt = Instantiate(ammus, aim, Quaternion.identity);
        	
        lastShot = Time.time;
	}
}


public virtual void Hover () { // Liiku ylos alas periodisesti
	// With c = cos(2π·t·hoverSpeed)·0.5+0.5 in 0..1, this equals startY + c·hoverHeight. At t = 0
	// it is 7 + 1.9 = 8.9, and one cycle takes about 3 s at 0.33.
	float finalHeight = (Mathf.Cos (Time.time * hoverSpeed * 2 * Mathf.PI) * 0.5f + 0.5f) * (startY + hoverHeight) + (1 - (Mathf.Cos (Time.time * hoverSpeed * 2 * Mathf.PI) * 0.5f + 0.5f)) * startY;

	height = finalHeight;
}

public virtual void OnCollisionEnter(Collision collision) {
	// Setting bump stops later hits, movement and firing; collisions on layer 8 are ignored.
	if (collision.gameObject.layer != 8 && bump == false) {
		rb.useGravity = true;
                Instantiate(exploPrefab, transform.position, Quaternion.identity);
		bump = true;
		Enemy.Calculate(-1);
	}
}

public virtual void Main() {}
}
