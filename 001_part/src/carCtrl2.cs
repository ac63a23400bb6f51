/*
 * Drives a player car or a parked car. Awake and Start cache components, register the driven car
 * with Score and build the concrete, sand and snow skidmark emitters. Each Update casts a ground
 * ray, then sets friction, heading and the curVel vector from steering and moves the car by curVel
 * times speed. Collisions, GotHit, falling below y -5 and the blocked timer set the shared bump
 * flag, and Bump consumes it. Bump pays out money, saves records, reports achievements, ends the
 * game and wrecks the car. Parked cars wait for StartEngine, and if something hits them they break
 * apart on their own.
 */
using UnityEngine;
using System.Collections;

public class carCtrl2 : MonoBehaviour
{
    public GameObject playerGun;
    public basicGameOverInfo myAnalytics;
    public string vehicleName = "vehicle";
    public bool parked;
    public GameObject crashDummy;
    /// <summary>
    /// Counts frontal shielded hits on "Enemy"-tagged objects while vehicleName is "bulldozer"; it
    /// is never reset here, so ten hits at any point unlock the stored flag.
    /// </summary>
    int bulldozerHits;
    /// <summary>
    /// Set by Bump and Blocked; once true, Update returns before input, steering and movement,
    /// although the blocked slowdown and the bump handling above that check still run.
    /// </summary>
    bool stopAll;
    public GameObject crashedCar;
    Component[] children;
    /// <summary>
    /// Taken from friction in Start; steering eases friction toward sideFriction and releasing
    /// eases it back to this value.
    /// </summary>
    float initFriction = 1f;
    public float friction = 1f;
    public float sideFriction = .99f;
    public float speed = 5;
    /// <summary>
    /// Target cruising speed; Start copies the inspector speed here and zeroes speed so the car
    /// accelerates from rest.
    /// </summary>
    float initSpeed;
    public float acceleration = 1.1f;
    public float deceleration = .1f;
    public float turnSpeed = 6;
    public float angleLimit = 81;
    public bool smoothTurn = true;
    public bool noSkidmarks;
    public ParticleSystem skidRight;
    public ParticleSystem skidLeft;
    public int skidParticleRate=30;
    public GameObject skidConcretePrefab;
    public GameObject skidSandPrefab;
    public GameObject skidSnowPrefab;
    bool skidOnConcrete;
    GameObject skidConcLeftPrefab;
    GameObject skidSandLeftPrefab;
    GameObject skidSnowLeftPrefab;
    GameObject skidConcRightPrefab;
    GameObject skidSandRightPrefab;
    GameObject skidSnowRightPrefab;
    /// <summary>
    /// Crash request; set by collisions, GotHit, the fall check and the blocked timer, and cleared
    /// by Bump when it acts on it.
    /// </summary>
    bool bump;
    /// <summary>
    /// Set by Blocker; while true, speed decays, and once blockedTimer runs out a bump is raised.
    /// </summary>
    bool blocked;
    public GameObject exploPrefab;
    public float rayLength = 1.5f;
    public string hitName;
    public bool grounded;
    float turnAngle;
    /// <summary>
    /// Heading scaled by friction; Update multiplies it by speed to get the per-frame world
    /// movement.
    /// </summary>
    Vector3 curVel = Vector3.zero;
    float steer;
    public bool frontShield;
    public bool sideShield;
    bool posted;
    bool dontPost;
    string levelScore;
    string levelTime;
    public float distToGround;
    public bool cheatEnabled;
    public int kolarimassa=200;
    Rigidbody rb;
    SkidmarkerCS skidL;
    SkidmarkerCS skidR;
    /// <summary>
    /// True on Sand or Snow ground, where hard steering does not switch on skidOnConcrete.
    /// </summary>
    bool sandSnow;
    public Collider colli;
    public Renderer rendi;
    public bool createMeshColls=true;
    public string previousGroundType;
    /// <summary>
    /// Index 0 holds the concrete emitter (the original skidLeft), 1 sand and 2 snow;
    /// CreateSkidmarks fills them and GroundCheck picks by index.
    /// </summary>
    public ParticleSystem[] skidmarksLeft;
    public ParticleSystem[] skidmarksRight;
    /// <summary>
    /// Seconds between Blocker and the resulting bump; it is never refilled in this class.
    /// </summary>
    float blockedTimer = .9f;


    public void Awake()
    {
        // Inspector references left empty fall back to the components on this object.
        rb = GetComponent<Rigidbody>();
        if (rb == null)
            print("rigidbody missing! " + gameObject.name);
        if (colli == null)
            colli = GetComponent<Collider>();
        if (rendi == null)
            rendi = GetComponent<Renderer>();
        // This tag is later copied to every debris piece in OnCollisionEnter.
        if (parked)
            gameObject.tag = "Parked";
        Score.CurrentVehicle(PlayerPrefs.GetString("CurrentSelection"));
        // Runs after parked is known because it passes parked on to each SkidmarkerCS.
        CreateSkidmarks();
        // Only the driven car becomes the Score target; a parked car registers in StartEngine.
        if(!parked)
            Score.SetTarget(transform);
        // Makes sure a basicGameOverInfo exists so the myAnalytics call in Bump has a target.
        if(GetComponent<basicGameOverInfo>()==null)
            gameObject.AddComponent(typeof(basicGameOverInfo));
        if(!myAnalytics)
            myAnalytics=gameObject.GetComponent<basicGameOverInfo>();
    }


    public void Start()
    {
        if (!parked && PlayerPrefs.GetInt("Pakocalypse") > 0 && playerGun != null)
            GetGun();
        if (!parked)
            getButtons.SetSteering(turnSpeed, gameObject.name);
        // The hockey level overrides handling: turnSpeed 6 halves to 3, while 4 would halve to 2
        // and be raised to the 2.3 floor.
        if (MySceneLoader.loadedLevelName() == "hockey")
        {
            sideFriction = .99f;
            acceleration = .4f;
            deceleration = .8f;
            turnSpeed /= 2;
            if (turnSpeed < 2.3f)
                turnSpeed = 2.3f;
            noSkidmarks = true;
        }
        stopAll = false;
        if (!PlayerPrefs.HasKey("ZombieKillCount"))
            PlayerPrefs.SetInt("ZombieKillCount", 0);
        levelScore = MySceneLoader.loadedLevelName() + "_score";
        levelTime = MySceneLoader.loadedLevelName() + "_time";
		// Resets static Score flags left over from an earlier run.
		Score.gameOver = false;
		Score.newRecord=false;
        // A low centre of mass keeps the rigidbody from tipping.
        rb.centerOfMass = new Vector3(0, -1.5f, .2f);
        // Half the collider height; GroundCheck uses it plus 0.1 as its ray length.
        if(colli)
            distToGround = colli.bounds.extents.y;
        initSpeed = speed;
        speed = 0;
        initFriction = friction;
        // Posted defaults to 1; Bump sets it to 0 on a new best time and then posts.
        if (!PlayerPrefs.HasKey("Posted"))
            PlayerPrefs.SetInt("Posted", 1);
        posted = false;
        dontPost = false;
    }
    public void GetGun()
    {
        GameObject gun = Instantiate(playerGun);
        gun.transform.parent = transform;
        // Places the gun one unit above the car's pivot, in the car's local space.
        gun.transform.localPosition = Vector3.up;
    }
    public void Cheat()
    {

    }



    // Update is called once per frame
    public void Update()
    {
        // Parked cars do nothing per frame until StartEngine clears parked.
        if (parked)
            return;
        // Runs before the pause and stopAll return, so the slowdown and the timer continue.
        if (blocked)
        {
            // Lerp factor 1.2 times deltaTime; at 60 fps speed loses about 2% per frame.
            speed = Mathf.Lerp(speed, 0, Time.deltaTime * 1.2f);
            // Once the timer is spent a bump is raised, unless Blocked has already stopped
            // everything.
            if (blockedTimer > 0)
                blockedTimer-=Time.deltaTime;
            else
                if(!stopAll)
                    bump = true;
        }
        // Handled before the pause check, so a pending crash is resolved even while paused.
        if (bump)
            Bump();
		if (stopAll||core.isPaused)
			return;
        if (Input.GetKeyDown("c"))
            Cheat();
        // Cheat mode moves the transform directly; GroundCheck then reports not grounded, so
        // normal steering is skipped.
        if (cheatEnabled)
        {
            transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * 15);
            transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * 3);
        }
        GroundCheck();
        // Drift angle between curVel and the facing; Vector3.Angle returns 0 to 180, so only the
        // upper limit decides below.
        float angle = Vector3.Angle(curVel, transform.forward);
        steer = getButtons.steer;
        // While steering with drift under angleLimit, friction eases toward sideFriction at rate
        // deceleration; otherwise it returns to initFriction at rate acceleration.
        if ((getButtons.right || getButtons.left) && !blocked)
            if (angle < angleLimit && angle > -angleLimit)
                friction = Mathf.Lerp(friction, sideFriction, Time.deltaTime * deceleration);
            else
                friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
        else
            friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
        // Used as steer times turnSpeed times 30 degrees per second: with steer 1 and turnSpeed 6
        // the car turns 180 degrees per second.
        turnAngle = steer * turnSpeed;
        // Airborne cars lose speed and get no steering or acceleration.
        if (!grounded)
            speed = Mathf.Lerp(speed, 0, Time.deltaTime * deceleration);
        if (grounded)
        {
            // A pending bump skips movement so Bump can act on the next frame.
            if (bump)
                return ;
            transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * 30);
            // Zeroes pitch and roll, so only yaw remains.
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
            Vector3 newVel = transform.forward *friction;
            // curVel follows the facing at a rate of friction squared per second; lower friction
            // makes the old direction linger as drift.
            curVel = Vector3.Lerp(curVel, newVel, friction * friction*Time.deltaTime);
            // Speed ramps toward initSpeed and snaps to it once within 0.1.
            if (!blocked)
                if (initSpeed - speed > .1f)
                    speed = Mathf.Lerp(speed, initSpeed, Time.deltaTime * acceleration);
                else
                    speed = initSpeed;
            if (!noSkidmarks)
            {
                if (grounded)
                {
                    // Skids on hard steering beyond ±0.7, or when curVel is shorter than 0.8 times
                    // friction (squared lengths avoid a square root): with friction 1 that is
                    // below 0.8.
                    if (steer > .7f || steer < -.7f || !(curVel.sqrMagnitude >= friction * .8f * (friction * .8f)))
                    {
                        skidRight.SetEmissionRate(skidParticleRate);
                        skidLeft.SetEmissionRate(skidParticleRate);
                        if (!sandSnow)
                            skidOnConcrete = true;
                    }
                    else
                    {
                        skidRight.SetEmissionRate(0);
                        skidLeft.SetEmissionRate(0);
                        skidOnConcrete = false;
                    }
                    // Both SkidmarkerCS instances are told every grounded frame whether to draw
                    // concrete marks.
                    skidL.UseSkid(skidOnConcrete);
                    skidR.UseSkid(skidOnConcrete);
                }
            }
        }
        // Moves in world space, and not at all once a bump is pending.
        if(!bump)
            transform.Translate(curVel * speed * Time.deltaTime, Space.World);
        // Falling below y -5 counts as a crash right away.
        if (transform.position.y < -5)
        {
            bump = true;
            Bump();
        }
    }

    public void StartEngine()
    {
        // Turns a parked car into the player's car, re-registering it with Score and steering.
        Score.CurrentVehicle(vehicleName);
        parked = false;
        if(GetComponent<AudioSource>())
            GetComponent<AudioSource>().Play();
        Score.SetTarget(transform);
        getButtons.SetSteering(turnSpeed, gameObject.name);
        gameObject.SendMessage("Achieve", SendMessageOptions.DontRequireReceiver);
        // Stolen cars are counted in PlayerPrefs; the achievement is reported only for counts 20
        // through 24.
        int howManyStolenCars = PlayerPrefs.GetInt("StolenCars");
        howManyStolenCars++;
        PlayerPrefs.SetInt("StolenCars", howManyStolenCars);
        if (howManyStolenCars >=20 && howManyStolenCars<25)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID("achievement_cleptomaniac"), 100);
        skidL.SetParked(parked);
        skidR.SetParked(parked);
    }

    /// <summary>
    /// Runs as a coroutine so wrecked pieces can be spawned one after another across frames.
    /// </summary>
    public IEnumerator OnCollisionEnter(Collision collision)
    {
        // A parked car hit by anything not on layer 8 or 11 and not named "driver" is wrecked and
        // then loses this component.
        if ((parked && collision.gameObject.layer != 8 && collision.gameObject.layer != 11 && collision.gameObject.name!="driver"))
        {
            // A crashedCar prefab replaces the visuals; without one, the car breaks into its
            // renderer pieces.
            if (crashedCar != null)
            {
                if (rb)
                    Destroy(rb);
                gameObject.layer = 15;
                Instantiate(crashedCar, transform.position, transform.rotation);
                if (rendi)
                    rendi.enabled = false;
                foreach (Transform child in transform)
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
            {

                    gameObject.layer = 15;
                    if (colli)
                        Destroy(colli);
                    if (rb)
                        Destroy(rb);
                    if (rendi)
                        rendi.enabled = false;
                    // Each piece gets a rigidbody, an explosion push of 180 with radius 3.5 and
                    // upward modifier 3, a convex collider and a carving obstacle; at 0.04 s
                    // apiece, ten pieces take about 0.4 s.
                    children = GetComponentsInChildren(typeof(Renderer));
                    foreach (Renderer child in children)
                    {
                        child.gameObject.tag = gameObject.tag;
                        if (child.gameObject.GetComponent<Rigidbody>() == null)
                            child.gameObject.AddComponent(typeof(Rigidbody));

                            child.gameObject.GetComponent<Rigidbody>().AddExplosionForce(180, transform.position, 3.5f, 3);
                            if (child.gameObject.GetComponent<Collider>() == null)
                            {
                                child.gameObject.AddComponent(typeof(MeshCollider));
                                child.gameObject.GetComponent<MeshCollider>().convex = true;
                            }

                            if (child.gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>() == null)
                                child.gameObject.AddComponent(typeof(UnityEngine.AI.NavMeshObstacle));
                            child.gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().carving = true;
                            child.gameObject.layer = 15;
                            yield return new WaitForSeconds(.04f);

                    }
            }
            if (crashDummy != null)
                Instantiate(crashDummy, transform.position + new Vector3(0f, 1f, 1f), transform.rotation);
            if (exploPrefab != null)
                Instantiate(exploPrefab, transform.position, Quaternion.identity);
			Destroy(this);
        }

        // Crash test for the driven car, ignoring layer 8 (the layer GroundCheck treats as
        // ground), Score-tagged objects, hits after game over and the driver.
        if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score" && !Score.gameOver && collision.gameObject.name!="driver")
        {
            // Front shield: the contact point is converted to local space and normalized, and a
            // hit ahead (z above 0) with x between -0.6 and 0.6 is absorbed; a contact at (0.3, 0,
            // 2) normalizes to about (0.15, 0, 0.99) and is absorbed.
            if (frontShield)
            {
                // Untagged and Tank objects are never absorbed by the shield.
                if (collision.gameObject.tag != "Untagged" && collision.gameObject.tag!="Tank")
                {
                    Vector3 relativePosition = transform.InverseTransformPoint(collision.contacts[0].point);
                    relativePosition.Normalize();
                    if (!(relativePosition.z <= 0 || relativePosition.x >= .6f || relativePosition.x <= -.6f))
                    {
                        if (collision.gameObject.tag == "Enemy" && vehicleName == "bulldozer")
                        {
                            bulldozerHits++;
                            if (bulldozerHits >= 10 && PlayerPrefs.GetInt("BlueCollarHero") < 1)
                            {
                                PlayerPrefs.SetInt("BlueCollarHero", 1);
                                GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID("achievement_blue_collar_hero"), 100);
                            }
                        }
                        yield break;
                    }
                }
            }
            // Any other hit sets bump, and Bump acts on it in the next Update.
            bump = true;
        }
    }
    public void GotHit()
    {
        // Outside damage; ignored once the game is over.
        if(!Score.gameOver)
            bump = true;
    }

    /// <summary>
    /// Frees the rigidbody and turns on godmode; Update then slows the car and raises a bump when
    /// blockedTimer runs out.
    /// </summary>
    public void Blocker()
    {
        blocked = true;
        if(rb)
            rb.constraints = RigidbodyConstraints.None;
        Score.Blocked();
        Score.godmode = true;
    }
    public void Blocked()
    {
        // Ends the game only if Blocker ran first; stopAll also stops the timer from raising a
        // bump.
        if (!blocked)
            return  ;
        stopAll = true;
        blocked = false;
        Score.GameOver();

    }

    
    public void Bump()
    {
        // The flag guard means repeated calls in the same frame do nothing.
        if (!bump)
            return ;
        stopAll = true;
        bump = false;
        // Skid emitters are detached and silenced so they stay behind while the car breaks.
        if (skidRight)
        {
            skidRight.SetEmissionRate(0);
            skidRight.transform.parent = null;
        }
        if (skidLeft)
        {
            skidLeft.SetEmissionRate(0);
            skidLeft.transform.parent = null;
        }
        if (!PlayerPrefs.HasKey("WreckedCarCount"))
            PlayerPrefs.SetInt("WreckedCarCount", 0);
        PlayerPrefs.SetInt("WreckedCarCount", PlayerPrefs.GetInt("WreckedCarCount") + Score.score);
        int tMoney = 0;
        int plusMoney = 0;
        int bonuspotti = 0;
        plusMoney = Score.bonusSumma;
        if (PlayerPrefs.HasKey("totalMoney"))
            tMoney = PlayerPrefs.GetInt("totalMoney");
        // Payout is bonusSumma times ceil(floor(time / bonusPorras)² / bonusRajoitin) plus
        // floor(time × bonusHilut): with time 65, bonusPorras 10, bonusRajoitin 4, bonusSumma 5
        // and bonusHilut 0.5 that gives 5 × 9 + 32 = 77.
        float gotTime = Mathf.Floor(Score.time / Score.bonusPorras);
        float gotBonus = (Mathf.Floor(Score.time * Score.bonusHilut));
        bonuspotti = (int)Mathf.Ceil((gotTime * gotTime) / Score.bonusRajoitin);
        if (bonuspotti < 0)
            bonuspotti = 0;
        plusMoney *= bonuspotti;
        plusMoney = (int)(plusMoney + gotBonus);
        // No money is paid if the game never started.
        if (!Score.gameStarted)
            plusMoney = 0;
        PlayerPrefs.SetInt("plusMoney", plusMoney);
        tMoney += plusMoney;
        PlayerPrefs.SetInt("totalMoney", tMoney);
        PlayerPrefs.Save();
        if(DataManager.Instance!=null)
            DataManager.Instance.UpdateBank();
        // Per-level achievement names come from the level name; the time bands are 30–90 s, 90–180
        // s and 180 s or more.
        string niceRunAchName = "achievement_" + MySceneLoader.loadedLevelName() + "_noob";
        string proAchName = "achievement_" + MySceneLoader.loadedLevelName() + "_pro";
        string survAchName = "achievement_" + MySceneLoader.loadedLevelName() + "_survivalist";
        if (Score.time == 19.95f)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID("achievement_never_forget"), 100);
        if (Score.score == 6)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID("achievement_6__1"), 100);
		if (Score.time >= 30 && Score.time < 90)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID(niceRunAchName), 100);
        else if (Score.time >= 90 && Score.time < 180)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID(proAchName), 100);
        else if (Score.time >= 180)
            GPManager.Instance?.ReportAchievementProgress(Seldetec.Strings.GetAchievementID(survAchName), 100);
        // Uses the per-level keys built in Start.
        if (Score.score > PlayerPrefs.GetInt(levelScore))
            PlayerPrefs.SetInt(levelScore, Score.score);
        // A new best time is saved, Posted is reset to 0, and Post submits it once for this car.
        if (Score.time > PlayerPrefs.GetFloat(levelTime))
        {
			PlayerPrefs.SetFloat(levelTime, Score.time);
            PlayerPrefs.Save();
            if(DataManager.Instance!=null)
                DataManager.Instance.SetHighscore(MySceneLoader.loadedLevelName(), Score.time);
            Score.newRecord = true;
            PlayerPrefs.SetInt("Posted", 0);
            PlayerPrefs.Save();
            if(!posted && PlayerPrefs.GetInt("Posted") < 1)
                Post();
        }
        // The game ends before the wreck visuals are built.
        Score.GameOver();
        if (crashedCar != null)
        {
            if (rb)
                Destroy(rb);
            gameObject.layer = 15;
            // On this path the collider becomes a trigger instead of being destroyed.
            if(colli)
                colli.isTrigger = true;
            Instantiate(crashedCar, transform.position, transform.rotation);
            if (rendi)
                rendi.enabled = false;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }
        else
        {
            if (rb)
                Destroy(rb);
            gameObject.layer = 15;
            if (rendi)
                rendi.enabled=false;
            // tilt components are removed from every renderer child before any physics is added.
            children = GetComponentsInChildren(typeof(Renderer));
            Rigidbody tempRB;
            foreach (Renderer child in children)
            {
                child.gameObject.layer = 15;
				if(child.gameObject.GetComponent<tilt>())
					Destroy(child.gameObject.GetComponent<tilt>());
            }
            // The part named "kori" gets the full kolarimassa and the other parts a quarter, by
            // integer division (200 gives 50); each piece gets a random impulse of up to 600 per
            // axis, all in positive directions.
            if (createMeshColls == true)
            {
                foreach (Renderer child in children)
                {
                    if (child.gameObject.GetComponent<Rigidbody>() == null)
                        child.gameObject.AddComponent(typeof(Rigidbody));
                    tempRB = null;
                    tempRB = child.gameObject.GetComponent<Rigidbody>();
                    if (child.gameObject.name == "kori")
                        tempRB.mass = kolarimassa;
                    else
                        tempRB.mass = kolarimassa / 4;
                    tempRB.AddTorque(transform.forward * Random.value, ForceMode.Impulse);
                    tempRB.AddForce(new Vector3(Random.value, Random.value, Random.value) * 600, ForceMode.Impulse);
					if (child.gameObject.GetComponent<Collider>() == null)
                    {
                        child.gameObject.AddComponent(typeof(MeshCollider));
                        child.gameObject.GetComponent<MeshCollider>().convex = true;
                    }
                    child.gameObject.AddComponent(typeof(UnityEngine.AI.NavMeshObstacle));
                    child.gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().carving = true;
                }
            }
        }

        // Sends the level, time, selection and score to the game-over component.
        myAnalytics.Analytiikka(MySceneLoader.loadedLevelName(), Score.time, PlayerPrefs.GetString("CurrentSelection"), Score.score);


        if (crashDummy != null)
            Instantiate(crashDummy, transform.position + new Vector3(0f, 1f, 1f), transform.rotation);
        if (exploPrefab)
            Instantiate(exploPrefab, transform.position, Quaternion.identity);
    }
    public void Post()
    {
        // posted stops a second submission from this car.
        posted = true;
        gameObject.SendMessage("SubmitScoreByLevelName", SendMessageOptions.DontRequireReceiver);
    }

    public void GroundCheck()
    {
        // Cheat mode always counts as airborne.
        if (cheatEnabled)
        {
            grounded = false;
            return;
        }
        RaycastHit hit = new RaycastHit();
        // The ray starts 0.1 above the pivot and reaches distToGround + 0.1, which ends
        // distToGround below the pivot.
        if (Physics.Raycast(transform.position + new Vector3(0, .1f, 0), Vector3.down, out hit, distToGround + .1f))
        {

            // A hit on another layer leaves grounded unchanged from the last frame.
            if (hit.collider.gameObject.layer != 8)
                return;
            hitName = hit.collider.name;
            grounded = true;
            // The emitters are swapped only when the ground tag changes and the arrays are filled:
            // Sand uses rate 10 and index 1, Snow rate 15 and index 2, any other tag rate 0 and
            // index 0.
            if (skidmarksLeft.Length > 0 && hit.collider.gameObject.tag != previousGroundType)
            {
                skidOnConcrete = false;
                skidLeft.SetEmissionRate(0);
                skidRight.SetEmissionRate(0);
                if (hit.collider.gameObject.tag == "Sand")
                {
                    sandSnow = true;
                    skidParticleRate = 10;
                    skidLeft = skidmarksLeft[1].GetComponent<ParticleSystem>();
                    skidRight = skidmarksRight[1].GetComponent<ParticleSystem>();
                }
                else if (hit.collider.gameObject.tag == "Snow")
                {
                    sandSnow = true;
                    skidParticleRate = 15;
                    skidLeft = skidmarksLeft[2].GetComponent<ParticleSystem>();
                    skidRight = skidmarksRight[2].GetComponent<ParticleSystem>();
                }
                else
                {
                    sandSnow = false;
                    skidParticleRate = 0;
                    skidLeft = skidmarksLeft[0].GetComponent<ParticleSystem>();
                    skidRight = skidmarksRight[0].GetComponent<ParticleSystem>();
                    skidOnConcrete = true;
                }
                previousGroundType = hit.collider.gameObject.tag;
            }
        }
        else
            grounded = false;
    }

    public void CreateSkidmarks()
    {
        // Needs both emitters; otherwise no SkidmarkerCS is added and the arrays keep their
        // inspector values.
        if (skidLeft && skidRight)
        {

            skidLeft.gameObject.AddComponent(typeof(SkidmarkerCS));
            skidL = skidLeft.gameObject.GetComponent<SkidmarkerCS>();
            skidRight.gameObject.AddComponent(typeof(SkidmarkerCS));
            skidR = skidRight.gameObject.GetComponent<SkidmarkerCS>();
            skidL.SetParked(parked);
            skidR.SetParked(parked);
            // Without a concrete prefab the original emitters act as the concrete ones.
            if (skidConcretePrefab != null)
            {
                skidConcLeftPrefab = Instantiate(skidConcretePrefab, skidLeft.transform.position, skidLeft.transform.rotation);
                skidConcLeftPrefab.transform.parent = skidLeft.transform.parent;
                skidConcRightPrefab = Instantiate(skidConcretePrefab, skidRight.transform.position, skidRight.transform.rotation);
                skidConcRightPrefab.transform.parent = skidRight.transform.parent;
            }

            else
            {
                skidConcLeftPrefab = skidLeft.gameObject;
                skidConcRightPrefab = skidRight.gameObject;
            }

            skidConcLeftPrefab.gameObject.name = "skidConcLeft";
            // A missing sand prefab falls back to the concrete object, and a missing snow prefab
            // falls back to sand.
            if (skidSandPrefab == null)
                skidSandPrefab = skidConcLeftPrefab;
            skidSandLeftPrefab = Instantiate(skidSandPrefab, skidLeft.transform.position, skidLeft.transform.rotation);
            skidSandLeftPrefab.transform.parent = skidLeft.transform.parent;
            skidSandLeftPrefab.gameObject.name = "skidSandLeft";
            if (skidSnowPrefab == null)
                skidSnowPrefab = skidSandPrefab;
            skidSnowLeftPrefab = Instantiate(skidSnowPrefab, skidLeft.transform.position, skidLeft.transform.rotation);
            skidSnowLeftPrefab.transform.parent = skidLeft.transform.parent;
            skidSnowLeftPrefab.gameObject.name = "skidSnowLeft";

            skidConcRightPrefab.gameObject.name = "skidConcRight";
            skidSandRightPrefab = Instantiate(skidSandPrefab, skidRight.transform.position, skidRight.transform.rotation);
            skidSandRightPrefab.transform.parent = skidRight.transform.parent;
            skidSandRightPrefab.gameObject.name = "skidSandRight";
            skidSnowRightPrefab = Instantiate(skidSnowPrefab, skidRight.transform.position, skidRight.transform.rotation);
            skidSnowRightPrefab.transform.parent = skidRight.transform.parent;
            skidSnowRightPrefab.gameObject.name = "skidSnowRight";

            // The arrays are rebuilt here, replacing any inspector contents; index 0 holds the
            // original emitters, not the concrete copies.
            skidmarksLeft = new ParticleSystem[3];
            skidmarksRight = new ParticleSystem[3];

            skidmarksLeft[0] = skidLeft.gameObject.GetComponent<ParticleSystem>();
            skidmarksLeft[1] = skidSandLeftPrefab.GetComponent<ParticleSystem>();
            skidmarksLeft[2] = skidSnowLeftPrefab.GetComponent<ParticleSystem>();
            skidmarksRight[0] = skidRight.gameObject.GetComponent<ParticleSystem>();
            skidmarksRight[1] = skidSandRightPrefab.GetComponent<ParticleSystem>();
            skidmarksRight[2] = skidSnowRightPrefab.GetComponent<ParticleSystem>();

        }

    }
}
