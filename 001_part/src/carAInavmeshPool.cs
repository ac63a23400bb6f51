/*
 * Runs a pooled chasing car on a NavMesh that, when hit, leaves a wreck through hylyt.Uusi and
 * then either respawns at its starting pose or is parked out of play. Start records the start
 * pose, sets agent speed from the ESpeed preference and schedules TracePlayer every 0.2 s. A
 * qualifying collision or Kill leads to Bump when respawn is set and to Remove otherwise. Bump
 * hides the car above its start point and loops through PrepareRespawn, CheckSpot and
 * WaitUntilCourseClear until the start area has no solid colliders, and then Respawn restores it.
 * Update tracks a frame-to-frame velocity so the wreck can inherit the car's motion.
 */
using System;
using UnityEngine;

[Serializable]
public class carAInavmeshPool : MonoBehaviour
{
    public bool isPolice;
    public float minWait = 0.1f;
    public float maxWait = 3.1f;
    public bool respawn = true;
    public bool heavyVehicle;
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
    private int moveSpeed = 12;
    public float curSpeed;
    private bool startSpotOpen;
    /// <summary>
    /// Renderers on this object and its children, gathered in Start; PrepareRespawn and Respawn
    /// toggle them to hide and show the car.
    /// </summary>
    private Component[] children;

    private Vector3 velocity;
    private Vector3 prevPos;
    // Use this for initialization

    public virtual System.Collections.IEnumerator Start()
    {
        startSpot = transform.position;
        startRot = transform.rotation;
        if (!player)
            player = GameObject.FindWithTag("Player").transform;
        if (!navMeshComponent)
            navMeshComponent =
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();


        if (!PlayerPrefs.HasKey("ESpeed"))
            PlayerPrefs.SetFloat("ESpeed", 16);
        // ESpeed defaults to 16 via the line above, so the agent gets a defined speed here.
        navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
        InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
        Enemy.Calculate(1);

        // Must be filled before the first crash, because Bump goes through PrepareRespawn, which
        // iterates this array.
        children = gameObject.GetComponentsInChildren(typeof(Renderer));
        if (respawn)
        {
            // Holds the car still for a random 0.1–3.1 s (with the default minWait and maxWait),
            // so each car starts after its own delay.
            navMeshComponent.speed = 0;
            yield return new WaitForSeconds(
                UnityEngine.Random.Range(minWait, maxWait));
            navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
        }
    }

    public virtual System.Collections.IEnumerator Kill(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (respawn)
            Bump();
        else
            Remove();
    }

    public virtual void TracePlayer()
    {
        if (!player)
            player = GameObject.FindWithTag("Player").transform;
        // After game over the car turns back to its start spot and slows by 0.5 per tick while
        // above 2, then is pinned at 1. From 16 it takes 28 ticks (about 5.6 s at 0.2 s) to reach
        // 2, and the next tick sets 1.
        if (Score.gameOver && navMeshComponent != null && navMeshComponent.enabled)
        {
            navMeshComponent.destination = startSpot;
            
            if(!(navMeshComponent.speed <= 2))
            navMeshComponent.speed -= 0.5f;
            else
                navMeshComponent.speed = 1f;
        }
        else if (navMeshComponent && navMeshComponent.enabled)
            navMeshComponent.destination = player.position;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Heavy vehicles also ignore layer 12 and objects tagged Player or Breakable, so hitting
        // those does not end them.
        if (heavyVehicle)
        {
            if (collision.gameObject.layer != 12 && collision.gameObject.layer != 8 &&
                collision.gameObject.tag != "Player" && collision.gameObject.tag != "Score" &&
                collision.gameObject.tag != "Breakable")
            {
                if (respawn)
                    Bump();
                else
                    Remove();
            }
        }
        else if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score")
            if (respawn)
                Bump();
            else
                Remove();
    }

    public virtual void Update()
    {
        if (bump)
        {
            // Repeated every frame while bump is set, which keeps the hidden or removed car out of
            // physics until Respawn clears the flag.
            GetComponent<Rigidbody>().isKinematic = true;
            if (GetComponent<Collider>())
                GetComponent<Collider>().enabled = false;
        }

        // Velocity from the position change: moving 0.5 units in a 0.02 s frame gives 25 units/s.
        // Bump and Remove pass this to hylyt.Uusi for the wreck.
        velocity = (transform.position - prevPos) / Time.deltaTime;
        prevPos = transform.position;
    }

    public virtual void Bump()
    {
        bump = true;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;

        GetComponent<Rigidbody>().isKinematic = true;
        // Only police cars score, report to GameManager and lower the enemy count here.
        if (isPolice)
        {
            if (!PlayerPrefs.HasKey("OfficerDown"))
                PlayerPrefs.SetInt("OfficerDown", 1);
            if (GameManager.Instance != null)
                GameManager.Instance.CarCrash();
            Score.Add(1);
            Enemy.Calculate(-1);
        }

        navMeshComponent.enabled = false;

        // Pose and velocity are captured before PrepareRespawn moves the car.
        StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity));

        PrepareRespawn();
    }

    public virtual void PrepareRespawn()
    {
        // Parking 50 units above the start spot keeps the car itself out of the 3-unit sphere that
        // CheckSpot tests.
        transform.position = startSpot + Vector3.up * 50;
        foreach (Component c in children)
            c.GetComponent<Renderer>().enabled = false;
        // StartCoroutine runs CheckSpot up to its first yield right away, so startSpotOpen is
        // already updated when the next line reads it.
        StartCoroutine(CheckSpot(startSpot, 3f));
        if (startSpotOpen)
            StartCoroutine(Respawn());
        else
            StartCoroutine(WaitUntilCourseClear());
    }

    /// <summary>
    /// Retries after a random minWait–maxWait delay; the loop ends only once CheckSpot finds the
    /// start area free.
    /// </summary>
    public virtual System.Collections.IEnumerator WaitUntilCourseClear()
    {
        yield return
            new WaitForSeconds(UnityEngine.Random.Range(minWait, maxWait));
        PrepareRespawn();
    }

    public virtual System.Collections.IEnumerator CheckSpot(Vector3 location, float radius)
    {
        startSpotOpen = true;
        Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
        foreach (Collider item in objectsInRange)
        {
            // A blocking collider is any non-trigger collider that is not on layer 8 and not
            // tagged Score; one is enough to mark the spot occupied.
            if (item.gameObject.layer != 8 && item.gameObject.tag != "Score")
            {
            if(!item.isTrigger)
                startSpotOpen = false;
        }
    }

        yield return null;
    }

    public virtual System.Collections.IEnumerator Respawn()
    {
        transform.position = startSpot;
        transform.rotation = startRot;
        foreach (Component c in children)
            c.GetComponent<Renderer>().enabled = true;
        // Clearing bump stops Update from forcing the rigidbody kinematic again.
        bump = false;
        navMeshComponent.enabled = true;
        navMeshComponent.ResetPath();
        // The agent starts at speed 0 and resumes ESpeed after a random 0.1–1.1 s pause.
        navMeshComponent.speed = 0;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
        yield return
            new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.1f));
        navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
    }

    public virtual void Remove()
    {
        bump = true;
        if (GetComponent<Collider>())
            GetComponent<Collider>().enabled = false;
        // Only this object's own Renderer is turned off here, not the child renderers collected in
        // Start.
        if (GetComponent<Renderer>())
            GetComponent<Renderer>().enabled = false;
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().isKinematic = true;
        }

        if (isPolice)
        {
            if (!PlayerPrefs.HasKey("OfficerDown"))
                PlayerPrefs.SetInt("OfficerDown", 1);
            if (GameManager.Instance != null)
                GameManager.Instance.CarCrash();
            Score.Add(1);
            Enemy.Calculate(-1);
        }

        navMeshComponent.enabled = false;
        StartCoroutine(hylyt.Uusi(transform.position, transform.rotation, velocity));
        // The car keeps bump set and is moved to a fixed position, and nothing in this class
        // brings it back.
        transform.position = new Vector3(2999, 0, 0);
    }
}
