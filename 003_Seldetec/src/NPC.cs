/*
 * AI driver that feeds throttle, brake and steering into carCtrl each physics step. A child
 * NavMeshAgent gets a destination near the target, and its desired velocity becomes dirToTarget,
 * the direction the car steers toward. Non-civilians chase the Player-tagged object with a small
 * lead along its motion. Civilians head to the nearest Waypoint and are handed on through
 * ChangeTarget. FixedUpdate runs Navigation before Steering, Driving and Braking so they use the
 * fresh direction, and it tracks stuck time to trigger reversing and, after too many attempts, a
 * reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class NPC : MonoBehaviour
{
    public CarControl carCtrl;
    public Transform target;
    private Vector3 randomPos;
    public NavMeshAgent navigator;
    public GameObject navigatorObject;
    public float navigatorRad = 2.5f;
    public float navigatorSpeed = 3f;
    private Vector3 dirToTarget = Vector3.forward;
    private bool handbrake;
    public bool close;
    public float followDistance = 2f;
    [Tooltip("Time limit in seconds which the vehicle is stuck before attempting to reverse")]
    public float stopTimeReverse = 2f; 
    [Tooltip("Duration in seconds the vehicle will reverse after getting stuck")]
    public float reverseAttemptTime = 1f; 
    [Tooltip("How many times the vehicle will attempt reversing before resetting, -1 = no reset")]
    public int resetReverseCount = 1; 
    private float lifetime; 
    private float brakeTime;
    private float stoppedTime;
    private float reverseTime;

    private Vector3 targetVelocity = Vector3.zero;
    private float lookDot;
    private float steerDot;
    private int reverseAttempts;
    private float tmpAccel;
    private float tmpBrake;
    private Rigidbody targetRB;
    private float initTurnSpeed;
    
    /// <summary>
    /// handbrake turns on when lookDot drops below this and off above targetAngleMax; between the
    /// two the previous state holds, so it does not toggle every step.
    /// </summary>
    [Tooltip("Alta nollan, niin target on takana. 0.5 = 45 astetta")]
    private float targetAngleMin = 0.4f; 
    [Tooltip("Ykkonen niin target on suoraan edessa")]
    private float targetAngleMax = 0.9f;
    public bool sleeping;
    private float turnSpeed = 4f;
    private float randomVelo = 1f;
    /// <summary>
    /// Sideways offset along target.right, picked once in Start, so each car aims at a different
    /// lateral point.
    /// </summary>
    private float randomPosi;
    
    public float kaasutus;
    public float jarrutus;
      

    private void Start() {
        initTurnSpeed = carCtrl.turnSpeed;
        // Boosted turn speed used while handbraking; Handbraking restores initTurnSpeed when the
        // car slows.
        turnSpeed = initTurnSpeed * 1.2f;
        // With no target set, a non-civilian takes the Player-tagged object, or removes this
        // component if there is none. targetRB is only filled in this branch.
        if (!target && this.gameObject.tag != "Civilian") {
            if (GameObject.FindWithTag("Player") == null) {
                Debug.Log("no player found");
                Destroy(this);
                return;
            }
            target = GameObject.FindWithTag("Player").transform;
            targetRB = target.GetComponent<Rigidbody>();
        }

        // The agent must exist before InitRotation below queries it.
        CreateNavigator();

        // Each car gets its own thresholds, e.g. 0.4 becomes anything from 0.35 to 0.45.
        targetAngleMin += UnityEngine.Random.Range(-0.05f, 0.05f);
        targetAngleMax += UnityEngine.Random.Range(-0.05f, 0.05f);
        
        turnSpeed += UnityEngine.Random.Range(-0.2f, 0.2f);
        if (this.gameObject.tag == "Civilian") {
            if (!target) {
                target = FindClosestTarget("Waypoint").transform;
            }
        }
        InitRotation();
        float delayi = UnityEngine.Random.Range(1f, 4f);
        randomPosi = UnityEngine.Random.Range(-1.5f, 1.5f);
    }

    public void Update() {
        // lifetime lets ChangeTarget snap the car's facing only during its first half second.
        lifetime += Time.deltaTime;
    }

    public void FixedUpdate() {
        
        if (sleeping) {
            return;
        }

        if (carCtrl.groundedWheels < 1) {
            navigator.enabled = false;
        }
        else {
            navigator.enabled = true;
        }

        // After game over the AI only eases throttle toward 0.01 and steering toward 0.
        if (GameManager.Instance.gameOver) {
            carCtrl.accel = Mathf.Lerp(carCtrl.accel, 0.01f, Time.deltaTime * 0.8f);
            carCtrl.tmpSteer = Mathf.Lerp(carCtrl.tmpSteer, 0f, Time.deltaTime * 0.6f);
            return;
        }

        Navigation();
        Vector3 delta = target.position - transform.position;
        float distance = delta.magnitude;
        float sqrDistance = delta.sqrMagnitude;
        brakeTime = Mathf.Max(0f, brakeTime - Time.fixedDeltaTime);
        
        // Squared compare: the default followDistance 2 means within 2 units (squared 4).
        close = sqrDistance <= Mathf.Pow(followDistance, 2);
        // Grows only while slower than 1 forward, not close and grounded; any other step resets it
        // to 0.
        stoppedTime = (Mathf.Abs(carCtrl.localVelocity.z) < 1f && !close && carCtrl.groundedWheels > 0) ? stoppedTime + Time.fixedDeltaTime : 0f;

        // A new reverse window starts only when none is running; since stoppedTime keeps growing
        // while still stuck, another attempt begins as soon as a window expires.
        if (stoppedTime > stopTimeReverse && reverseTime == 0f) {
            reverseTime = reverseAttemptTime;
            reverseAttempts++;
        }

        // A negative resetReverseCount disables this. ReverseReset clears reverseAttempts before
        // its first yield, so one overflow starts it only once.
        if (reverseAttempts > resetReverseCount && resetReverseCount >= 0) {
            StartCoroutine(ReverseReset());
        }

        reverseTime = Mathf.Max(0f, reverseTime - Time.fixedDeltaTime);

        Steering();
        
        // lookDot is the cosine between heading and path direction: 1 straight ahead, 0 sideways,
        // negative behind.
        lookDot = Vector3.Dot(transform.forward, dirToTarget);

        if (lookDot < targetAngleMin) {
            handbrake = true;
        }

        if (lookDot > targetAngleMax) {
            handbrake = false;
        }
        Driving();
        Braking();
        if (handbrake)
            Handbraking();
    }

    /// <summary>
    /// steerDot is positive when the path leads right. Beyond a squared distance of 40 (about 6.3
    /// units) steering is linear; nearer it is squared with the sign kept, so 0.5 gives 0.5 far but
    /// 0.25 near. Moving backward mirrors the result.
    /// </summary>
    private void Steering() {
        steerDot = Vector3.Dot(transform.right, dirToTarget);

        int powerParam;
        if ((transform.position - target.position).sqrMagnitude > 40f) {
            powerParam = 1;
        } else {
            powerParam = 2;
        }
        
        if (carCtrl.localVelocity.z >= 0) {
            carCtrl.tmpSteer = Mathf.Abs(Mathf.Pow(steerDot, powerParam)) * Mathf.Sign(steerDot);
        }
        else {
            carCtrl.tmpSteer = -(Mathf.Abs(Mathf.Pow(steerDot, powerParam)) * Mathf.Sign(steerDot));
        }
    }

    /// <summary>
    /// Throttle climbs toward 1 only when not handbraking, not close, the target is not behind, the
    /// car is grounded and it is not reversing; otherwise it eases toward 0.5 at half the rate.
    /// </summary>
    private void Driving() {
        if (!handbrake && !close && lookDot >= 0f && carCtrl.groundedWheels > 0 && reverseTime < 0.1f) {
            kaasutus = Mathf.Lerp(kaasutus, 1f, Time.deltaTime * carCtrl.acceleration);
        }
        else {
            kaasutus = Mathf.Lerp(kaasutus, 0.5f, Time.deltaTime * carCtrl.acceleration /2f);
        }
        carCtrl.accel = kaasutus;
    }

    private void Braking() {
        float brakeAmount;
        // Corner braking applies between 60 and 90 degrees off the path at forward speed above 10:
        // lookDot 0.2 gives brake 0.3.
        if (lookDot < 0.5f && lookDot > 0f && carCtrl.localVelocity.z > 10f) {
            brakeAmount = 0.5f - lookDot;
        } else {
            brakeAmount = 0f;
        }

        float panickBrake;
        if (brakeTime > 0) {
            panickBrake = brakeTime * 0.2f;
        } else {
            panickBrake = 1f;
        }


        // panickBrake takes over while reversing, while brakeTime runs, or when close and still
        // moving forward; with brakeTime at 0 that is full brake 1.
        if (reverseTime <= 0 && brakeTime == 0f && (!close || carCtrl.localVelocity.z <= 0.1f)) {
            jarrutus = brakeAmount;
        } else {
            jarrutus = panickBrake;
        }
        
        carCtrl.brake = jarrutus;
    }

    private void Handbraking() {
        // At speed 4.5 or below the handbrake is released and the normal turn speed restored.
        if (carCtrl.velMag <= 4.5f) {
            handbrake = false;
            carCtrl.turnSpeed = initTurnSpeed;
            return;
        }
        carCtrl.turnSpeed = turnSpeed;
    }
    
    /// <summary>
    /// The agent lives on a child object, and avoidancePriority is picked from 50 to 98; Navigation
    /// pulls the child back to the car's origin each step.
    /// </summary>
    private void CreateNavigator() {
        navigatorObject = new GameObject("Navigator");
        navigatorObject.transform.parent = transform;
        navigatorObject.transform.localPosition = Vector3.zero;
        navigatorObject.AddComponent<NavMeshAgent>();
        navigator = navigatorObject.GetComponent<NavMeshAgent>();
        navigator.radius = navigatorRad;
        navigator.speed = navigatorSpeed;
        navigator.height = 1.0f;
        navigator.avoidancePriority = UnityEngine.Random.Range(50, 99);
        navigator.stoppingDistance = 5f;
    }

    /// <summary>
    /// Turns the car along the first path direction, but only if the agent already reports a
    /// nonzero desired velocity.
    /// </summary>
    private void InitRotation() {
        navigator.SetDestination(target.position);
        Quaternion rotation = Quaternion.identity;
        if (navigator.desiredVelocity.normalized != Vector3.zero) {
            rotation = Quaternion.LookRotation(navigator.desiredVelocity.normalized, Vector3.up);
            transform.rotation = rotation;
        }
    }

    private void Navigation() {
        if (!target)
            return;
            

        // Destination and direction update only with more than one wheel grounded; otherwise the
        // last dirToTarget is kept.
        if (carCtrl.groundedWheels > 1 && navigator.enabled) {
            // targetRB is set only for the Player target found in Start, so civilians aim without
            // a lead.
            if (targetRB) {
                targetVelocity = targetRB.velocity;
                targetVelocity.y = 0;
                targetVelocity.Normalize();
                targetVelocity *= randomVelo;
            }
            randomPos = target.right * randomPosi;
            navigator.SetDestination(target.position + targetVelocity + randomPos);
            dirToTarget = navigator.desiredVelocity.normalized;
        }
        navigator.transform.localPosition = Vector3.zero;
    }
   
    

    /// <summary>
    /// After one physics step, lifts the car 2 units, turns it toward the target and zeroes its
    /// linear and angular velocity.
    /// </summary>
    private IEnumerator ReverseReset() {
        reverseAttempts = 0;
        reverseTime = 0f;
        yield return new WaitForFixedUpdate();
        transform.position += Vector3.up * 2f;
        Vector3 relativePos = target.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        transform.rotation = rotation;
        carCtrl.rb.velocity = Vector3.zero;
        carCtrl.rb.angularVelocity = Vector3.zero;
    }
    

    /// <summary>
    /// Removes only this AI component; the car object stays.
    /// </summary>
    public void CarCrash() {
        
        Destroy(this);
    }
    
    /// <summary>
    /// During the first 0.5 seconds of life the car also turns to face the new target.
    /// </summary>
    public void ChangeTarget(Transform nextTarget) {
        target = nextTarget;
        if (lifetime < 0.5f) {
            transform.LookAt(nextTarget, Vector3.up);
        }
        
    }
    
    /// <summary>
    /// Returns the tagged object at the smallest squared distance, or null when no object carries
    /// the tag.
    /// </summary>
    private GameObject FindClosestTarget(string tagi) {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(tagi);
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos) {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }
    
    /// <summary>
    /// Clears sleeping so FixedUpdate resumes driving.
    /// </summary>
    private void Alert() {
        sleeping = false;
    }
    
    
    
}
