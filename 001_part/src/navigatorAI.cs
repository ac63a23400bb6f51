/*
 * Moves an enemy toward the Player-tagged object with a NavMeshAgent and wrecks the enemy on its
 * first qualifying collision. The shared Enemy count goes up by one on spawn and down by one when
 * the enemy bumps. The agent's destination is refreshed every tracingFrequency seconds, not every
 * frame.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

[Serializable]
public class navigatorAI : MonoBehaviour
{
    public bool turnedOn;
    public NavMeshAgent navMeshComponent;
    public Transform player;
    public float speed = 5;
    private float initSpeed;
    public float acceleration = 2.5f;
    private Vector3 curVel = Vector3.zero;
    public float turnSpeed = 4.0f;
    public float damage;
    public float sideDamage;
    public bool bump;
    public GameObject exploPrefab;


    public float rayLength = 1.5f;
    public string hitName;
    public bool grounded;
    public float concreteFriction = 0.75f;
    public float iceFriction = 0.4f;
    public float friction = 1;
    public float tracingFrequency = 2;


    // Use this for initialization
    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        navMeshComponent = this.GetComponent<NavMeshAgent>();
        damage = 0;
        initSpeed = speed;
        speed = 0;

        // If ESpeed is missing, it is first written as 16, so the agent speed always comes from
        // the preference.
        if (!PlayerPrefs.HasKey("ESpeed")) PlayerPrefs.SetFloat("ESpeed", 16);
        navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
        // The first trace waits tracingFrequency seconds. Until then the agent has no destination.
        InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);

        Enemy.Calculate(1);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void TracePlayer()
    {
        navMeshComponent.destination = player.position;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // The bump flag lets an enemy wreck only once. Contacts with Ground- or Score-tagged
        // objects are ignored.
        if (bump == false && collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score") Bump();
    }

    public virtual void Bump()
    {
        bump = true;
        Score.Add(1);
        Enemy.Calculate(-1);
        GameObject.Instantiate(exploPrefab, this.transform.position, Quaternion.Euler(-90f, 0, 0));
        // The children are copied to an array first, because clearing each parent changes the
        // transform's child list during the loop.
        foreach (Transform piece in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Transform>(this.transform)))
        {
            piece.parent = null;
            piece.gameObject.AddComponent(typeof(Rigidbody));
            // Each piece gets an upward push: x from 0 to 0.6, y from 0.6 to 1, times 10.
            piece.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(0, 0.6f), UnityEngine.Random.Range(0.6f, 1), 0) * 10);
            piece.gameObject.AddComponent(typeof(BoxCollider));
            Destroy(piece.gameObject, 2);
        }
        // The pieces go after 2 seconds and the enemy root after 6.
        Destroy(this.gameObject, 6);
    }

    public virtual void GroundCheck()
    {
        RaycastHit hit;

        // The ray starts 0.1 up and 1 back in world z and reaches rayLength downward.
        if (Physics.Raycast(transform.position + new Vector3(0, 0.1f, -1), Vector3.down, out hit, rayLength))
        {
            // A hit whose collider is not named Ground returns early and leaves grounded and
            // friction as they were.
            if (hit.collider.name != "Ground") return;
            hitName = hit.collider.name;
            grounded = true;
            if (hitName == "Ground") friction = concreteFriction;
            if (hitName == "ice") friction = iceFriction;
        }
        else grounded = false;
    }
}
