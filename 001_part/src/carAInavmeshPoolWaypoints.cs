/*
 * Runs a pooled NavMesh car that either chases the Player-tagged object or, with useWaypoints set,
 * cycles through a list of waypoint transforms, and respawns or is retired when it hits something.
 * Start registers it with Enemy.Calculate(1), schedules TracePlayer every 0.2 s and may hold it
 * still for a random delay. A qualifying collision calls Bump, which scores, spawns a wreck
 * through hylyt.Uusi when hylyt is set, and loops through PrepareRespawn, CheckSpot and
 * WaitUntilCourseClear until the start area is clear for Respawn. Remove retires the car instead.
 * Agent speed comes from moveSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class carAInavmeshPoolWaypoints : MonoBehaviour
{
    public bool respawn=true;
    public float minWait = 0.1f;
    public float maxWait = 3.1f;
    public hylyt hylyt;

    private Vector3 startSpot;
    private Quaternion startRot;
    private Vector3 crashSpot;
    private Quaternion crashRotation;
    public tiltAI tilttaus;
    public UnityEngine.AI.NavMeshAgent navMeshComponent;
    public Transform player;
    private bool bump;
    private float tracingFrequency = 0.2f;
    public int moveSpeed = 16;
    public float curSpeed;

    private bool startSpotOpen;

    public bool useWaypoints;
    public Transform[] waypoints;
    /// <summary>
    /// Index into waypoints of the current target; reset to 0 on Respawn.
    /// </summary>
    private int currentWaypoint;
    /// <summary>
    /// Arrival radius for a waypoint, compared squared in Way.
    /// </summary>
    public float closeDist = 2;
    private Rigidbody rb;

    private Vector3 velocity;
    private Vector3 prevPos;

    public virtual System.Collections.IEnumerator Start()
    {
        rb = GetComponent<Rigidbody>();
        startSpot = transform.position;
        startRot = transform.rotation;
        if (!player)
            player = GameObject.FindWithTag("Player").transform;
        if (!navMeshComponent)
            navMeshComponent =
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        navMeshComponent.speed = moveSpeed;
        InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
        Enemy.Calculate(1);

        if (respawn)
        {
            navMeshComponent.speed = 0;
            yield return new WaitForSeconds(UnityEngine.Random.Range(minWait, maxWait));
            navMeshComponent.speed = moveSpeed;
        }
    }
	
    public virtual void TracePlayer()
    {
        if (useWaypoints)
            Way();
        if (navMeshComponent && navMeshComponent.enabled)
            navMeshComponent.destination = player.position;
    }

    public virtual void Way()
    {
        // Requires a non-empty waypoints array whenever useWaypoints is set.
        Vector3 dirToWayp = waypoints[currentWaypoint].position - transform.position;

        float distWayp = dirToWayp.sqrMagnitude;
        // Comparing squared distances avoids a square root: with closeDist 2, any point closer
        // than 2 units (squared distance under 4) counts as reached.
        if (distWayp < closeDist * closeDist)
        {
            // Advances to the next waypoint and wraps after the last one; with three waypoints,
            // reaching index 2 sets the index to 0.
            if (currentWaypoint < waypoints.Length - 1)
                currentWaypoint++;
            else
                currentWaypoint = 0;
        }

        player = waypoints[currentWaypoint];
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        print(
            "collided with " + collision.gameObject.name + "  " +
            collision.gameObject.tag);
        if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score")
            if (respawn)
                Bump();
            else
                Remove();
    }


    // Update is called once per frame
    public virtual void Update()
    {
        if (bump)
        {
            rb.isKinematic = true;
            if (GetComponent<Collider>()) GetComponent<Collider>().enabled = false;
        }

        // After game over the agent loses 10 units of speed per second, so a speed of 16 falls to
        // zero in about 1.6 s.
        if (Score.gameOver)
            if (navMeshComponent)
                if (!(navMeshComponent.speed <= 0))
                    navMeshComponent.speed -= Time.deltaTime * 10;

        // Frame-to-frame velocity that Bump and Remove hand to the wreck.
        velocity = (transform.position - prevPos) / Time.deltaTime;
        prevPos = transform.position;
    }

    public virtual void Bump()
    {
        bump = true;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;
        rb.isKinematic = true;
        // Every car here scores and lowers the enemy count, with no police check.
        Score.Add(1);
        Enemy.Calculate(-1);
	    navMeshComponent.enabled = false;
	    if(hylyt != null)
	    StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity));

        PrepareRespawn();
    }

    public virtual void PrepareRespawn()
    {
        // Lifting the car 10 units puts it outside the 3-unit sphere that CheckSpot tests; its
        // renderers stay on.
        transform.position = startSpot + Vector3.up * 10;

        // CheckSpot runs synchronously up to its first yield, so startSpotOpen is current on the
        // next line.
        StartCoroutine(CheckSpot(startSpot, 3f));
        if (startSpotOpen)
            StartCoroutine(Respawn());

        else
            StartCoroutine(WaitUntilCourseClear());
    }

    public virtual System.Collections.IEnumerator WaitUntilCourseClear()
    {
        // A fixed 0.7 s passes between checks of the start area.
        yield return
            new WaitForSeconds(0.7f);
        PrepareRespawn();
    }

    public virtual System.Collections.IEnumerator CheckSpot(Vector3 location, float radius)
    {
        startSpotOpen = true;
        Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
        foreach (Collider item in objectsInRange)
            if (item.gameObject.layer != 8 && item.gameObject.tag != "Score")
                if(!item.isTrigger)
                startSpotOpen = false;
        yield return null;
    }

    public virtual System.Collections.IEnumerator Respawn()
    {
        // Restarts the waypoint loop from the first entry.
        currentWaypoint = 0;
        transform.position = startSpot;
        transform.rotation = startRot;
        bump = false;
        navMeshComponent.enabled = true;
        navMeshComponent.ResetPath();
        navMeshComponent.speed = 0;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = true;
        rb.isKinematic = false;

        yield return
            new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.1f));
        // Resumes moveSpeed after a random 0.1–1.1 s pause at the start spot.
        navMeshComponent.speed = moveSpeed;
    }

    public virtual void Remove()
    {
        bump = true;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;
        if (GetComponent<Renderer>())
            GetComponent<Renderer>().enabled = false;
        if (rb)
        {
            rb.useGravity = false;
            rb.isKinematic = true;
        }
        
	    // Every removed car sets OfficerDown if it is not already set.
	    if (!PlayerPrefs.HasKey("OfficerDown"))
			        PlayerPrefs.SetInt("OfficerDown", 1);
        Score.Add(1);
        Enemy.Calculate(-1);

        navMeshComponent.enabled = false;
        if(hylyt != null)
        StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity));

        // The car is moved to a fixed position with bump left set, so Update keeps it kinematic
        // and without a collider.
        transform.position = new Vector3(2999, 0, 0);
    }
}
