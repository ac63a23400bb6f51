using UnityEngine;

[System.Serializable]
public class tankAInavmesh : MonoBehaviour {
// Public
public UnityEngine.AI.NavMeshAgent navMeshComponent;
public Transform player;
private bool bump;
public GameObject exploPrefab;
public ParticleSystem smokePrefab;
public ParticleSystem suuliekki;

public float tracingFrequency = 2.0f;
public int moveSpeed = 6;

// Turret
public Transform gunEnd;
public GameObject ammus;
public Transform tykki;
public float fireRate = 0.15f;
private float lastShot = 0.0f;
public bool firing = false;

// Distance
private float dist;
public float shootDist = 6f;

// Turret rotation, private var
public float damping = 6.0f;
public bool smooth	= true;
private Vector3 lookPos;
private Quaternion rotation;


public virtual void Start() {
    // Throws if no object is tagged Player when the tank starts.
    player = GameObject.FindWithTag("Player").transform;

	// Automatically check for NavMeshAgent component if it wasn't set via the Inspector
	if (!navMeshComponent)  navMeshComponent = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	
	// Automatically check for the smoke particle system if it wasn't set via the Inspector
	if (!smokePrefab) smokePrefab = gameObject.GetComponent<ParticleSystem>();

    // A low centre of mass keeps the tank from tipping over when bumped.
    GetComponent<Rigidbody>().centerOfMass = new Vector3(0f, -1.5f, 0.2f);
	navMeshComponent.speed = moveSpeed;

    // Registers this tank in the enemy count; ufoAI lowers the count with -1 when one is
    // destroyed.
    Enemy.Calculate(1);
}

// Update is called once per frame
public virtual void  Update () {
	if(bump || Score.gameOver) {
        // Speed is zeroed every frame while bumped or after game over, so the agent stays still.
        if (navMeshComponent) navMeshComponent.speed = 0; // Stop in place
        return;
    }
	TracePlayer();
	ShootPlayer();
}

// Trace player
public virtual void TracePlayer() {
    navMeshComponent.speed = moveSpeed;

    if (player == null) player = Score.target;
    navMeshComponent.destination = player.position;
    navMeshComponent.updateRotation = true;

    Vector3 targetDir = player.position - transform.position;
    float angle = Vector3.Angle(targetDir, transform.forward);
    // The agent only moves when the player is within 45 degrees of the tank's facing; otherwise it
    // just turns, so it never slides sideways.
    if(angle < 45)
        navMeshComponent.updatePosition = true;
    else
        navMeshComponent.updatePosition = false;
}

// Shoot player
public virtual void ShootPlayer(){
	Vector3 targetDir = player.position - transform.position;
	// Squared distance avoids a square root and is compared with shootDist squared; it is never
	// negative.
	dist = targetDir.sqrMagnitude;
	
	if (dist < shootDist * shootDist && dist > -(shootDist * shootDist)){
        firing = true;
    }else{
        firing = false;
    }
	
	if(firing) Fire();
}

// Fire!
public virtual void Fire () {
    // Standing still while in range; TracePlayer restores the speed on the next frame.
    navMeshComponent.speed = 0;
    navMeshComponent.updateRotation = false;

    // At most one shot every fireRate seconds.
    if (Time.time > fireRate + lastShot) {
			if(suuliekki) suuliekki.Play();
			GameObject newLaserBolt = null;
			newLaserBolt = Instantiate(ammus, gunEnd.position, tykki.rotation);
			
			// Keeps the new bullet from hitting the tank that fired it.
			Physics.IgnoreCollision(newLaserBolt.GetComponent<Collider>(), GetComponent<Collider>());
			
			lastShot = Time.time;
	}

}

public virtual void Bump () {
	smokePrefab.Play();
}

// Rotate turret towards player target smoothly so it looks like it's "tracing" the player
public virtual void LateUpdate () {
		if (Score.gameOver || bump) return;
		if (player){
		    if(smooth)
		    {
				lookPos = player.position - transform.position;
				// Flattening y turns the turret only around the vertical axis.
				lookPos.y = 0;
				rotation = Quaternion.LookRotation(lookPos);
		        tykki.rotation = Quaternion.Slerp(tykki.rotation, rotation, Time.deltaTime * damping);
		    }
		    else tykki.LookAt(player);
		}
}

public virtual void Main() {}
}
