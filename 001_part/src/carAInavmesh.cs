/*
 * Drives a chasing enemy car along a NavMesh toward the object tagged Player and turns it into a
 * one-time wreck on impact. Start registers the car with Enemy.Calculate(1) and schedules
 * TracePlayer to refresh the agent's destination every tracingFrequency seconds. Collisions and
 * Kill only raise the bump flag, and Update notices the flag on its next frame and calls Bump,
 * which sets crash so later frames return at once. While running, Update moves the car by plain
 * forward translation whenever facingObstacle is set (by CheckObstacles) and gives the agent
 * control back otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class carAInavmesh : MonoBehaviour
{

    /// <summary>
    /// Selects the branch in Bump that reports the crash to GameManager and sets the OfficerDown
    /// preference.
    /// </summary>
    public bool isPolice;
    private float collisionRadius = 1.1f;
    /// <summary>
    /// Last known speed: read from the agent's velocity while it steers, and reused as the
    /// translation speed while facingObstacle is set.
    /// </summary>
    public float nopeus;
    public bool facingObstacle;
    
    public GameObject crashedCar;
    private Vector3 startSpot;
    private Vector3 crashSpot;
    private Quaternion crashRotation;
    public tiltAI tilttaus;
    public UnityEngine.AI.NavMeshAgent navMeshComponent;
    public Transform player;
    private bool bump;
    private bool crash;
    public GameObject exploPrefab;
    public ParticleSystem smokePrefab;
    public float tracingFrequency = 0.1f;
    public int moveSpeed = 16;
    public float curSpeed;
    public float minSpeed = 4;
    private Rigidbody rb;

    public virtual void Start()
    {
        rb = GetComponent<Rigidbody>();
        startSpot = transform.position;
        if (!player && GameObject.FindWithTag("Player") != null)
            player = GameObject.FindWithTag("Player").transform;
        if (!navMeshComponent)
            navMeshComponent =
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        if (!smokePrefab)
            smokePrefab = gameObject.GetComponent<ParticleSystem>();
        // Only seeds the shared ESpeed preference with 16 if it is absent; this component's own
        // agent speed comes from moveSpeed on the next line.
        if (!PlayerPrefs.HasKey("ESpeed"))
            PlayerPrefs.SetFloat("ESpeed", 16);
        navMeshComponent.speed = moveSpeed;
        // The first call also waits tracingFrequency, so no destination is set during the first
        // 0.1 s by default.
        InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
        Enemy.Calculate(1);
    }

    public virtual void Update()
    {
        // curSpeed mirrors nopeus as the previous frame left it, since nopeus is updated further
        // down.
        curSpeed = nopeus;
        if (crash)
        {
            return;
        }

        if (bump)
            Bump();
        else
        {
            if (Score.gameOver)
            {
                // After game over the agent slows by 5 units per second each frame until its speed
                // is no longer positive; from 16 that takes about 3.2 s.
                if (navMeshComponent)
                    if (!(navMeshComponent.speed <= 0))
                        navMeshComponent.speed -= Time.deltaTime * 5;
            }
            else
            {
                if (facingObstacle)
                {
                    // Turning the agent off lets the manual translation below move the car without
                    // the agent steering it back onto its path.
                    navMeshComponent.enabled = false;
                    transform.Translate(transform.forward * nopeus * Time.deltaTime, Space.World);
                }
                else
                {
                    // Sampling only while the agent was already on keeps the speed from before the
                    // obstacle, instead of reading the agent on the frame it is re-enabled.
                    if (navMeshComponent.enabled)
                        nopeus = navMeshComponent.velocity.magnitude;
                    navMeshComponent.enabled = true;
                }

                // Speed floor: with minSpeed 4 and a rigidbody speed of 2.5, velocity is replaced
                // by 4 along the car's forward axis, dropping any sideways component.
                if (!(rb.velocity.magnitude >= minSpeed))
                    rb.velocity = transform.forward * minSpeed;
            }
        }
    }

    public virtual void CollisionCheck(Vector3 location, float radius)
    {
        Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
        foreach (Collider item in objectsInRange)
        {
            // Skips layers 8 and 11 and the car's own collider; everything else in the sphere is
            // logged.
            if (item.gameObject.layer != 8 && item.gameObject.layer != 11 && item.gameObject != gameObject)
            {
                print(gameObject.name + " osui: " +
                    item.gameObject.name);
                if (item.gameObject.tag == "Explodable")
                    item.gameObject.SendMessage("Splode");
                if (!bump)
                    Bump();
            }
        }
    }

    public virtual System.Collections.IEnumerator Kill(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Bump itself is not called here; Update picks up the flag on the next frame.
        bump = true;
    }

    public virtual void CheckObstacles()
    {
        float radius = 3.5f;
        Debug.DrawRay(transform.position, transform.forward * radius, Color.blue);
        Debug.DrawRay(transform.position, navMeshComponent.desiredVelocity, Color.red);
        facingObstacle = false;
        RaycastHit hit = new RaycastHit();
        // Any collider within 3.5 units straight ahead counts; the red debug ray shows where the
        // agent wants to go, not what is tested.
        if (Physics.Raycast(transform.position, transform.forward, out hit, radius))
            facingObstacle = true;
        else
            facingObstacle = false;
    }

    public virtual void TracePlayer()
    {
        if (player == null)
        {
            if (GameObject.FindWithTag("Player") != null)
                player = GameObject.FindWithTag("Player").transform;
            else
                return;
        }

        // Once the car has been hit or the game is over, the destination is left as it was.
        if (bump || Score.gameOver)
            return;
        if (navMeshComponent != null && player != null)
            navMeshComponent.destination = player.position;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11)
        {
            if (collision.gameObject.tag == "Explodable")
                collision.gameObject.SendMessage("Splode", SendMessageOptions.DontRequireReceiver);
            // Only sets the flag, so the crash sequence runs from Update rather than inside the
            // physics callback.
            bump = true;
        }
    }

    public virtual void Bump()
    {
        // Runs at most once: it needs the bump flag, and the crash flag set next makes both this
        // guard and Update return early from then on.
        if (!bump || crash)
            return;
        crash = true;
        bump = false;
        navMeshComponent.ResetPath();

        // The path is cleared and then the agent component itself is destroyed, so this car has no
        // agent from then on.
        UnityEngine.Object.Destroy(navMeshComponent);
        // Only police cars add to the score; every car leaves the enemy count that Start added it
        // to.
        if (isPolice)
        {
            if (!PlayerPrefs.HasKey("OfficerDown"))
                PlayerPrefs.SetInt("OfficerDown", 1);
            if (GameManager.Instance != null)
                GameManager.Instance.CarCrash();
            Score.Add(1);
        }
        Enemy.Calculate(-1);

        if (tilttaus)
            tilttaus.disabled = true;
        GameObject.Instantiate(exploPrefab,
            transform.position, Quaternion.Euler(-90, 0, 0));

        if (crashedCar)
        {
            GameObject.Instantiate(
                crashedCar,
                transform.position,
                transform.rotation);
        }

        // The car is deactivated rather than destroyed; the explosion and wreck spawned above are
        // separate objects and remain.
        gameObject.SetActive(false);
    }

    public virtual float KineticEnergy(Rigidbody rb)
    {
        // Kinetic energy ½·m·v² of the given body; mass 1000 at 10 units/s gives 50,000. Uses the
        // parameter, not the cached field of the same name.
        return (0.5f * rb.mass * Mathf.Pow(rb.velocity.magnitude, 2));
    }
}
