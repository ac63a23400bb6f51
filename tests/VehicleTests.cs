using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The cars' parts: driving and skids, wheel cars, the NPC driver, the speed radar, the camera mode
// and the particle emission of explosions.
[Collection("Engine")]
public class VehicleTests : EngineTest
{
    static GameObject Car(string name, Vector3 position)
    {
        GameObject car = Engine.NewObject(name);
        car.AddComponent<Rigidbody>().useGravity = false;
        car.transform.position = position;
        return car;
    }

    // Four wheels half a unit below the car, front ones at +z.
    static WheelCollider[] Wheels(string car)
    {
        var wheels = new WheelCollider[4];
        for (int i = 0; i < 4; i++)
        {
            wheels[i] = Add<WheelCollider>(car + "/wheel" + i);
            wheels[i].transform.localPosition = new Vector3(i % 2 == 0 ? -0.5f : 0.5f, -0.5f, i < 2 ? 1f : -1f);
        }
        return wheels;
    }

    void NoErrors()
    {
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    // On snow, the mouse held on the right half turns the car right and it gathers speed; the
    // hard turn skids at the snow rate 15, and driving straight again stops the skid.
    [Fact]
    public void RightInputTurnsTheCarRightAndSkidsFollowSteering()
    {
        Calm();
        Add<getButtons>("buttons");
        Ground("Snow");
        GameObject car = Car("car", new Vector3(0, 0.5f, 0));
        car.AddComponent<BoxCollider>();
        carCtrl2 ctrl = car.AddComponent<carCtrl2>();
        ctrl.skidLeft = Add<ParticleSystem>("car/skidL");
        ctrl.skidRight = Add<ParticleSystem>("car/skidR");

        Vector3 start = car.transform.position;
        Input.SetMouse(Screen.width * 0.9f, Screen.height / 2f, true);
        Engine.Run(0.25f);
        Vector3 early = car.transform.position;
        Engine.Run(0.25f);
        Vector3 later = car.transform.position;
        Assert.InRange(car.transform.eulerAngles.y, 10f, 170f);
        Assert.True(later.x > 0);
        Assert.True((later - early).magnitude > (early - start).magnitude);
        Assert.Equal(15f, ctrl.skidLeft.emissionRate);
        Assert.Equal(15f, ctrl.skidRight.emissionRate);

        Input.SetMouse(Screen.width * 0.9f, Screen.height / 2f, false);
        Engine.Run(4f);
        Assert.Equal(0f, ctrl.skidLeft.emissionRate);
        NoErrors();
    }

    // On concrete the trail comes from the skid markers: a hard turn lays a mark, a parked car none.
    [Fact]
    public void SkidMarkersLayMarksOnConcreteUnlessParked()
    {
        Calm();
        Add<getButtons>("buttons");
        Ground("Untagged");
        GameObject car = Car("car", new Vector3(0, 0.5f, 0));
        car.AddComponent<BoxCollider>();
        carCtrl2 ctrl = car.AddComponent<carCtrl2>();
        ctrl.skidLeft = Add<ParticleSystem>("car/skidL");
        ctrl.skidRight = Add<ParticleSystem>("car/skidR");
        ctrl.parked = true;
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.5f);
        Assert.Null(GameObject.Find("skidmark"));

        ctrl.StartEngine();
        Engine.Run(0.5f);
        Assert.NotNull(GameObject.Find("skidmark"));
        Assert.NotNull(GameObject.Find("skidmark").GetComponent<LineRenderer>());
    }

    // The same right input gives carTestii and carCtrl_mobile front torque and a right steer angle.
    [Fact]
    public void WheelCarsTakeTorqueAndSteeringFromTheSameInput()
    {
        Calm();
        Add<getButtons>("buttons");
        Ground("Untagged");
        GameObject testiiCar = Car("testii", new Vector3(0, 1, 0));
        WheelCollider[] a = Wheels("testii");
        carTestii testii = testiiCar.AddComponent<carTestii>();
        testii.FrontLeftWheel = a[0]; testii.FrontRightWheel = a[1]; testii.BackLeftWheel = a[2]; testii.BackRightWheel = a[3];
        GameObject mobileCar = Car("mobile", new Vector3(10, 1, 0));
        WheelCollider[] b = Wheels("mobile");
        carCtrl_mobile mobile = mobileCar.AddComponent<carCtrl_mobile>();
        mobile.FrontLeftWheel = b[0]; mobile.FrontRightWheel = b[1]; mobile.BackLeftWheel = b[2]; mobile.BackRightWheel = b[3];

        Input.SetAxis("Horizontal", 1);
        Engine.Run(1f);
        Assert.True(getButtons.steer > 0.9f);
        Assert.Equal(9999 * 0.4f, a[0].motorTorque, 1);
        Assert.InRange(a[1].steerAngle, 31f, 35f);
        Assert.InRange(b[0].motorTorque, 1f, 400f);
        Assert.InRange(b[1].steerAngle, 31f, 35f);
        NoErrors();
    }

    // The NPC aims its CarControl at the player and drives; when the player is off to the right,
    // the front wheels steer right.
    [Fact]
    public void NpcCarHeadsForThePlayer()
    {
        Add<GameManager>("GameManager");
        Ground("Untagged");
        GameObject player = Engine.NewObject("player");
        player.tag = "Player";
        player.transform.position = new Vector3(20, 0.5f, 20);
        GameObject npcCar = Car("npc", new Vector3(0, 1, 0));
        WheelCollider[] w = Wheels("npc");
        CarControl control = npcCar.AddComponent<CarControl>();
        control.axleInfos.Add(new AxleInfo { leftWheel = w[0], rightWheel = w[1], steering = true, motorized = true });
        control.axleInfos.Add(new AxleInfo { leftWheel = w[2], rightWheel = w[3] });
        npcCar.AddComponent<NPC>().carCtrl = control;

        Engine.Run(0.5f);
        Transform npc = control.transform;
        Assert.True(Vector3.Dot(npc.forward, (player.transform.position - npc.position).normalized) > 0.95f);
        Assert.Equal(4, control.groundedWheels);
        Assert.True(w[0].motorTorque > 0);
        Assert.Equal(0f, w[2].motorTorque);

        player.transform.position = npc.position + npc.right * 20;
        Engine.Run(0.5f);
        Assert.True(w[0].steerAngle > 10f);

        // A civilian car with no target heads for the nearest waypoint, not the player.
        GameObject civilian = Car("civilian", new Vector3(0, 1, -20));
        civilian.tag = "Civilian";
        GameObject waypoint = Engine.NewObject("waypoint");
        waypoint.tag = "Waypoint";
        NPC driver = civilian.AddComponent<NPC>();
        driver.carCtrl = civilian.AddComponent<CarControl>();
        Engine.Frame();
        Assert.Same(waypoint.transform, driver.target);
        NoErrors();
    }

    // The camera button toggles the mode in play and the cameras follow; the title button's toggle
    // is followed when the next level starts.
    [Fact]
    public void CameraButtonsToggleThirdPersonModeAndTheCameraFollows()
    {
        GameObject normal = Engine.NewObject("normalCam"), third = Engine.NewObject("thirdCam");
        GameObject gui = Engine.NewObject("gui");
        gui.AddComponent<GUIManager>();
        ThirdPersonMode mode = gui.AddComponent<ThirdPersonMode>();
        mode.normalCamera = normal;
        mode.thirdPersonCamera = third;
        Engine.Frame();
        Assert.True(normal.activeSelf);
        Assert.False(third.activeSelf);

        gui.SendMessage("Camera");
        Assert.True(PlayerPrefs.HasKey("ThirdPersonMode"));
        Assert.False(normal.activeSelf);
        Assert.True(third.activeSelf);
        gui.SendMessage("Camera");
        Assert.False(PlayerPrefs.HasKey("ThirdPersonMode"));
        Assert.True(normal.activeSelf);

        gui.SendMessage("CameraTitle");
        SceneManager.LoadScene("mall");
        Engine.Frame();
        GameObject nextThird = Engine.NewObject("thirdCam");
        nextThird.SetActive(false);
        Add<ThirdPersonMode>("gui").thirdPersonCamera = nextThird;
        Engine.Frame();
        Assert.True(nextThird.activeSelf);
        NoErrors();
    }

    // On the beach the spawned car carries SpeedingValue; driven at 25 m/s through the radar it
    // reads 90 (km/h).
    [Fact]
    public void BeachRadarShowsTheSpeedOfTheCarThatEntersIt()
    {
        Calm();
        SceneManager.LoadScene("beach");
        Engine.Frame();
        GameObject managerPrefab = Engine.NewObject("GameManagerPrefab", true);
        managerPrefab.AddComponent<GameManager>();
        Add<Loader>("loader").gameManager = managerPrefab;
        Add<follower>("mainCamRoot");
        GameObject carPrefab = Engine.NewObject("car", true);
        carPrefab.tag = "Player";
        carPrefab.AddComponent<BoxCollider>();
        carPrefab.AddComponent<Rigidbody>().isKinematic = true;
        Add<playerSpawn>("spawn").player = new[] { carPrefab };
        GameObject radar = Engine.NewObject("radar");
        radar.AddComponent<BoxCollider>().isTrigger = true;
        radar.transform.position = new Vector3(0, 2, 20);
        radar.transform.localScale = new Vector3(10, 10, 1);
        speedRadar radarScript = radar.AddComponent<speedRadar>();
        radarScript.teksti = radar.AddComponent<TextMesh>();
        Engine.Frame();

        GameObject car = GameObject.Find("PELAAJA_car");
        Assert.Same(car.transform, GameManager.Instance.player);
        for (int i = 0; i < 60; i++)
        {
            car.transform.position += new Vector3(0, 0, 25f / 60f);
            Engine.Frame();
        }
        Assert.Equal(90f, car.GetComponent<SpeedingValue>().nopeus, 2);
        Assert.Equal("90", radarScript.teksti.text);
        NoErrors();
    }

    // A bullet hitting the rocket lights its fire and smoke (rate 50) and it lifts off; a walker's
    // hard turn sets its skid emission to 30.
    [Fact]
    public void ExplosionsAndSkidsSetTheirEmissionRates()
    {
        Calm();
        GameObject rocketObject = Engine.NewObject("rocket");
        rocketObject.AddComponent<BoxCollider>();
        rocketObject.transform.position = new Vector3(0, 5, 0);
        rocket launcher = rocketObject.AddComponent<rocket>();
        launcher.cf = rocketObject.AddComponent<ConstantForce>();
        launcher.liftSpeed = 10;
        launcher.fire = new[] { Add<ParticleSystem>("rocket/fire") };
        launcher.smoke = new[] { Add<ParticleSystem>("rocket/smoke") };
        GameObject bullet = Engine.NewObject("bullet");
        bullet.tag = "Bullet";
        bullet.transform.position = new Vector3(0, 5, -3);
        bullet.AddComponent<BoxCollider>();
        bullet.AddComponent<MeshRenderer>();
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bulletPhysics shot = bullet.AddComponent<bulletPhysics>();
        shot.usePhysics = true;

        Add<follower>("mainCamRoot");
        Add<getButtons>("buttons");
        Ground("Untagged");
        GameObject walker = Engine.NewObject("walker");
        walker.transform.position = new Vector3(30, 0.5f, 0);
        walker.AddComponent<BoxCollider>();
        walker.AddComponent<Rigidbody>().useGravity = false;
        walker.AddComponent<Animation>();
        humanCtrl human = walker.AddComponent<humanCtrl>();
        human.skidLeft = Add<ParticleSystem>("walker/skidL");
        human.skidRight = Add<ParticleSystem>("walker/skidR");
        Input.SetAxis("Horizontal", 1);

        Engine.Frame();
        Assert.Equal(0f, launcher.fire[0].emissionRate);
        Engine.Run(1.5f);
        Assert.True(shot.detonated);
        Assert.Equal(50f, launcher.fire[0].emissionRate);
        Assert.Equal(50f, launcher.smoke[0].emissionRate);
        Assert.True(launcher.ignition);
        Assert.Equal(30f, human.skidLeft.emissionRate);
        NoErrors();
    }

    // On a first run (no saved settings) the simple AI car steers toward the side the player is
    // on; the chasing AI car finds the ground under it and turns 180 degrees a second; the arcade
    // car's steering push goes sideways.
    [Fact]
    public void AiCarsSteerToThePlayersSideAndTurnAtTheirRate()
    {
        Calm();
        GameObject player = Engine.NewObject("player");
        player.tag = "Player";
        player.transform.position = new Vector3(-10, 0, 0);
        carAISimple simple = Car("simple", new Vector3(0, 50, 0)).AddComponent<carAISimple>();
        simple.player = player.transform;
        Engine.Run(0.5f);
        Assert.Equal(-1f, simple.steer, 2);

        Ground("Untagged");
        player.transform.position = new Vector3(10, 0, 0);
        GameObject chaser = Car("chaser", new Vector3(0, 0.3f, 0));
        carCtrlAI1 ai = chaser.AddComponent<carCtrlAI1>();
        ai.navMeshComponent = chaser.AddComponent<UnityEngine.AI.NavMeshAgent>();
        ai.player = player.transform;
        Engine.Frames(2);
        Assert.True(ai.grounded);
        Assert.InRange(chaser.transform.eulerAngles.y, 3f, 8f);

        GameObject arcade = Car("arcade", new Vector3(0, 5, 0));
        WheelCollider[] w = Wheels("arcade");
        carCtrl_mobile mobile = arcade.AddComponent<carCtrl_mobile>();
        mobile.CarDriveSelect = CarDriveTypeMobile.NoWheels;
        mobile.FrontLeftWheel = w[0]; mobile.FrontRightWheel = w[1];
        mobile.BackLeftWheel = w[2]; mobile.BackRightWheel = w[3];
        Engine.Frame();
        arcade.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        getButtons.steer = 1;
        Engine.Frames(2);
        Vector3 v = arcade.GetComponent<Rigidbody>().velocity;
        Assert.True(v.x > 5f);
        Assert.Equal(0f, v.y, 3);
    }

    // Things that move on their own: a 90-degree camera and NPC car go along their own forward, an
    // NPC mover goes at its speed a second, the free walker stays put with no input, and a leaning
    // body leans only while its heading changes.
    [Fact]
    public void MoversGoTheirWayAtTheirSpeedAndLeanOnlyWhileTurning()
    {
        simpleCameraMove cam = Add<simpleCameraMove>("cam");
        cam.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject npcCar = Car("npcCar", Vector3.zero);
        npcCar.transform.rotation = Quaternion.Euler(0, 90, 0);
        npcCar.AddComponent<linearMovementNPC>();
        GameObject npc = Car("npc", new Vector3(0, 0, 20));
        npc.AddComponent<linearMovementNPC1>();
        atan walker = Add<atan>("walker");
        Engine.NewObject("body").transform.rotation = Quaternion.Euler(0, 10, 0);
        tiltAuto lean = Add<tiltAuto>("body/lean");

        Engine.Run(1f);
        Assert.Equal(10f, cam.transform.position.x, 3);
        Assert.Equal(10f, npcCar.transform.position.x, 3);
        Assert.Equal(0f, walker.transform.position.x);
        Assert.Equal(0f, lean.tilttaus);
        Engine.Run(4f);
        Assert.Equal(new Vector3(0, 0, 10), npc.GetComponent<Rigidbody>().velocity);
        lean.transform.parent.Rotate(Vector3.up * 5);
        Engine.Frame();
        Assert.Equal(1f, lean.tilttaus);
    }
}
