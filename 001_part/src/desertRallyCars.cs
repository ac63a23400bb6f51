/*
 * Drives an AI rally car around a loop of waypoints with rigidbody forces, using a NavMeshAgent
 * only to work out the desired heading. Each FixedUpdate checks for ground and then, unless bump
 * is set, picks the current waypoint, turns the car toward it and pushes it forward while
 * grounded, capping speed at maxSpeed. Bump and Respawn both set bump, which stops all driving.
 * Bump also launches the car and spawns effects, while Respawn hides the car, moves it to its
 * start point and restores it after a random delay.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

using System;
using System.Collections.Generic;

[Serializable]
public class desertRallyCars : MonoBehaviour
{

    /// <summary>
    /// Set by GroundCheck; forward force is applied only while this is true.
    /// </summary>
    public bool grounded;
    public bool respawn;
    private Vector3 crashSpot;
    private Quaternion crashRotation;
    public GameObject crashedCar;
    public Vector3 startpoint;
    // enemy crash
    public float collisionRadius;
    public NavMeshAgent navMeshComponent;
    public float tracingFrequency;
    
    public bool bump;
    public GameObject exploPrefab;
    
    // way
    public Transform[] waypoints;
    private int currentWaypoint;
    public float closeDist;
    public float sight;
    
    // aim
    public Transform kohde;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    private float steer;
    public bool goRight;
    public bool goLeft;
    public float turnSpeed;
    public float angleLimit;
    public float aimLimit;

    // move
    public int rotationMultiplier;
    public float forwardFriction;
    public float sidewaysFriction;
    public int accel;
    public float maxSpeed;

    // turn
    public Transform carBody;
    public float tiltSmooth;
    public float tiltAngle;
    
    private float tilttaus;
    
    private Rigidbody rb;

    public desertRallyCars()
    {

        respawn = true;
        collisionRadius = 1.1f;
        tracingFrequency = .1f;
        
        closeDist = 2;
        sight = 6;
        
        turnSpeed = 180;
        angleLimit = 81;
        aimLimit = 0.5f;

        rotationMultiplier = 30;
        forwardFriction = 0.03f;
        sidewaysFriction = 0.005f;
        accel = 19999;
        maxSpeed = 30;

        tiltSmooth = 3.0f;
        tiltAngle = 30.0f;
    }
    
    public void Start() 
    {
        startpoint = transform.position;
        // Random avoidance priority from 10 to 79, since the integer range excludes 80.
        navMeshComponent.avoidancePriority = UnityEngine.Random.Range(10,80);
        
        if(!kohde)
        {
            // This is only a starting target, because Way overwrites kohde with a waypoint on the
            // first driving step.
            kohde = GameObject.FindWithTag("Player").transform;
        }
        rb = GetComponent<Rigidbody>();
        // Lowers the centre of mass to -0.6 on local y, which makes the body harder to roll over.
        rb.centerOfMass = new Vector3(rb.centerOfMass.x, -.6f, rb.centerOfMass.z);
    
    }

    public void FixedUpdate()
    {
            GroundCheck();
            if(bump)
            {
                goRight = false;
                goLeft = false;
            }
            else
            {
                Way();
                AimPlayer();
                if(grounded)
                {
                    if(goRight)
                    {
                    } 
                    else if(goLeft)
                    {
                    }
                    Vector3 forcer = transform.forward*accel;
                    rb.AddForce(transform.forward*accel);
                }

                // The cap applies whether or not the car is grounded; for example, a speed of 40
                // is scaled down to 30 with its direction kept.
                if(rb.velocity.magnitude > maxSpeed)
                {
                    rb.velocity = rb.velocity.normalized * maxSpeed;
                }
            }
    }
    public void TracePlayer()
    {
            navMeshComponent.SetDestination(kohde.position);
    }
    
    public void Way()
    {
        // Needs at least one waypoint. Squared distances avoid a square root, so a closeDist of 2
        // switches waypoints within 2 units.
        Vector3 target = waypoints[currentWaypoint].position - transform.position;
        float distance = target.sqrMagnitude;
        if(distance < (closeDist*closeDist))
        {
            // After the last waypoint the index wraps to 0, which makes the route a loop.
            if(currentWaypoint < waypoints.Length - 1)
            {
                currentWaypoint++;
            }
            else
            {
                currentWaypoint = 0;
            }
        }
        kohde = waypoints[currentWaypoint];
    }
    
    
    public void AimPlayer() 
    {
        navMeshComponent.SetDestination(kohde.position);
        
        float signedAngle;
        // The agent's desiredVelocity, flattened to the ground plane, is the heading used for the
        // left/right decision.
        Vector3 fwd = navMeshComponent.desiredVelocity;
        fwd.y = 0;
        
        Vector3 ktarget = kohde.position - transform.position;
        Vector3 fwd2 = kohde.position - transform.position;
        // Inside FixedUpdate, deltaTime is the fixed step. With turnSpeed 180 and a 0.02 s step
        // the limit is 3.6 radians, more than a half turn, so the car points straight at the
        // target each step.
        float turnStep = turnSpeed*Time.deltaTime;
        Vector3 aimTowards = Vector3.RotateTowards(transform.forward,fwd2, turnStep, 0.0f);
        Debug.DrawRay(transform.position, aimTowards,Color.red);
        transform.rotation = Quaternion.LookRotation(aimTowards);
        skidRight.SetEmissionRate(25);
        skidLeft.SetEmissionRate(25);
        Debug.DrawRay(transform.position,fwd*100,Color.green);
        Debug.DrawRay(transform.position,ktarget*100,Color.yellow);
        
        // Vector3.Angle is unsigned, so the sign comes from the y of the cross product, which is
        // positive when the car faces right of the desired heading. Facing 20 degrees right gives
        // +20, which is above an aimLimit of 0.5, so goLeft is set.
        signedAngle = Vector3.Angle(fwd, transform.forward);
        
        if(Vector3.Cross(fwd, transform.forward).y < 0)
        {
            signedAngle = -signedAngle;
        }

        if(signedAngle > aimLimit)
        {
            goLeft = true;
            goRight = false;
        } 
        else if(signedAngle < -aimLimit)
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
    public void Bump()
    {
        // Stops FixedUpdate from driving; Respawn clears this flag at its end.
        bump = true;
        rb.AddForce(Vector3.up*1000);
        // Freeing all constraints lets the launched car tumble.
        rb.constraints = RigidbodyConstraints.None;

        if(exploPrefab)
        {
            Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
        }
        if(crashedCar)
        {
            Instantiate(crashedCar, transform.position, transform.rotation);
        }

    }
    
    
    
    /// <summary>
    /// Runs as a coroutine, so it must be started with StartCoroutine; the car stays out of play
    /// until the random wait ends.
    /// </summary>
    public IEnumerator Respawn ()
    {
    
            bump = true;
        
        // Turning off the collider, making the body kinematic and disabling the agent keep the car
        // from colliding, or from being moved by physics or navigation, during the teleport and
        // the wait.
        if(GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;
        rb.isKinematic = true;
        navMeshComponent.enabled = false;
            
            
            
        if(GetComponent<AudioSource>())
            GetComponent<AudioSource>().Play();
            
        if(exploPrefab)
        {
            Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
        }
        if(crashedCar)
        {
            Instantiate(crashedCar, transform.position, transform.rotation);
        }
            
        transform.position = startpoint;
        
        float odotus = UnityEngine.Random.Range(0.6f, 2.2f);
        yield return new WaitForSeconds(odotus);
        
        navMeshComponent.enabled = true;
        navMeshComponent.ResetPath();
        
        if(GetComponent<Collider>())
            GetComponent<Collider>().enabled = true;
        rb.isKinematic = false;
        bump = false;
        
    }
    
    public void GroundCheck()
    {
    RaycastHit hit = new RaycastHit();
    // Casts 1 unit straight down. A hit on a collider not tagged Ground leaves grounded as it was,
    // and only a miss clears it.
    if (Physics.Raycast(transform.position, -Vector3.up, out hit, 1.0F)) {
        if(hit.collider.tag == "Ground")
            grounded = true;
    } else {
        grounded = false;
    }
    }
    
}
