/*
 * Each test builds a few bare objects, advances time through Engine.Frame, Frames or Run, and
 * reads the outcome from component fields, Score statics, PlayerPrefs or the captured output. Car
 * is the shared builder for the moving bodies. Several tests set Time.timeScale, Score flags or
 * PlayerPrefs directly between frame calls, so those lines have to stay in order relative to the
 * frames they are meant to affect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The plain slips mended in place: the race clock, the share URLs, the walker, the cars' skid
// slots and grip, the TRUCK progress and the late leaderboards.
[Collection("Engine")]
public class SlipTests : EngineTest
{
    /// <summary>
    /// Makes a named body with a gravity-free Rigidbody and a BoxCollider at the given position.
    /// Unlike Box in RunTests, it leaves the scale at 1.
    /// </summary>
    static GameObject Car(string name, Vector3 position)
    {
        GameObject car = Engine.NewObject(name);
        car.AddComponent<Rigidbody>().useGravity = false;
        car.AddComponent<BoxCollider>();
        car.transform.position = position;
        return car;
    }

    // 64 frames run, a second paused between them: 1.0667 s, "00:01.1" while running,
    // "00:01.07" at game over, and the hundredths digit 7 as a sprite.
    [Fact]
    public void RaceClockStopsWhilePausedAndShowsTheTime()
    {
        Calm();
        GameObject clock = Engine.NewObject("clock");
        clock.AddComponent<timer>();
        clock.AddComponent<MeshRenderer>();
        TextMesh running = clock.AddComponent<TextMesh>();
        clock.AddComponent<timeTextDynamic>();
        GameObject digit = Engine.NewObject("digit");
        SpriteRenderer sprite = digit.AddComponent<SpriteRenderer>();
        Sprite[] frames = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
        digit.AddComponent<spriteTimer>().frames = frames;
        GameObject total = Engine.NewObject("total");
        TextMesh final = total.AddComponent<TextMesh>();
        total.AddComponent<timeTextStatic>();

        // 32 frames at 60 per second give 0.5333 s. The paused second with timeScale 0 adds
        // nothing, and timeScale has to return to 1 before the next 32 frames or they would not
        // count either.
        Engine.Frames(32);
        Time.timeScale = 0;
        Engine.Run(1f);
        Assert.Equal(32 / 60f, Score.time, 3);
        Time.timeScale = 1;
        Engine.Frames(32);
        Assert.Equal(64 / 60f, Score.time, 3);
        // The running label shows tenths, so 1.0667 rounds to 1.1.
        Assert.Equal("00:01.1", running.text);
        Assert.Same(frames[7], sprite.sprite);

        // Setting gameOver and running one more frame makes timeTextStatic write the final time
        // with hundredths.
        Score.gameOver = true;
        Engine.Frame();
        Assert.Equal("00:01.07", final.text);
    }

    [Fact]
    public void ShareButtonsOpenTweetsWithThePlainLangParameter()
    {
        SceneManager.LoadScene("mall");
        Engine.Frame();
        Score.shareButtons = true;
        // The share button reads the current run's time from Score.niceTime, and the title button
        // reads its level's time from desert_niceTime, which matches its levelname Desert.
        Score.niceTime = "01:15.34";
        PlayerPrefs.SetString("desert_niceTime", "02:03.45");
        foreach (string name in new[] { "share", "shareTitle" })
        {
            GameObject button = Engine.NewObject(name);
            button.AddComponent<MeshRenderer>();
            button.AddComponent<BoxCollider>();
            // Each label is a child of its button, created through the path name/label.
            GameObject label = Engine.NewObject(name + "/label");
            label.AddComponent<MeshRenderer>();
            if (name == "share")
            {
                shareScore share = button.AddComponent<shareScore>();
                share.teksti = label.AddComponent<TextMesh>();
                share.materials = new Material[0];
                share.twitter = true;
            }
            else
            {
                shareScoreTitle share = button.AddComponent<shareScoreTitle>();
                share.teksti = label.AddComponent<TextMesh>();
                share.materials = new Material[0];
                share.twitter = true;
                share.levelname = "Desert";
            }
        }
        Engine.Frame();
        // share is clicked before shareTitle, so their URLs reach the output in that order, and
        // the index checks below depend on it.
        Engine.FindPath("share").SendMessage("Click");
        Engine.FindPath("shareTitle").SendMessage("Click");
        Engine.Run(0.2f);

        string[] urls = output.Where(l => l.StartsWith("open url: http://twitter.com/intent/tweet?text=")).ToArray();
        Assert.Equal(2, urls.Length);
        // Each URL carries its level's name in capitals and part of that level's time.
        Assert.Contains("MALL", urls[0]);
        Assert.Contains("15.34", urls[0]);
        Assert.Contains("DESERT", urls[1]);
        Assert.Contains("03.45", urls[1]);
        Assert.All(urls, u => Assert.EndsWith("&lang=en", u));
    }

    // The walker faces +x and walks there; touching the parked car starts it and hands it the camera.
    [Fact]
    public void WalkerWalksWhereItFacesAndStealsTheParkedCar()
    {
        Calm();
        follower cam = Add<follower>("mainCamRoot");
        Add<getButtons>("buttons");
        Ground("Untagged");
        GameObject walker = Car("walker", new Vector3(0, 0.5f, 0));
        // A yaw of 90 turns the walker's forward to +x, toward the car 6 units away.
        walker.transform.rotation = Quaternion.Euler(0, 90, 0);
        walker.AddComponent<Animation>();
        walker.AddComponent<humanCtrl>().noSkidmarks = true;
        GameObject car = Car("car", new Vector3(6, 0.5f, 0));
        car.tag = "Parked";
        carCtrl2 ctrl = car.AddComponent<carCtrl2>();
        ctrl.skidLeft = Add<ParticleSystem>("car/skidL");
        ctrl.skidRight = Add<ParticleSystem>("car/skidR");
        // The car starts parked, so it stays put until the walker reaches it.
        ctrl.parked = true;

        Engine.Run(1f);
        // After 1 s the walker has moved between 0.2 and 4 units along x and has kept z at 0, so
        // it walks along its facing and has not reached the car yet.
        Assert.InRange(walker.transform.position.x, 0.2f, 4f);
        Assert.InRange(walker.transform.position.z, -0.01f, 0.01f);

        // 3 s more bring the walker to the car. The walker object is destroyed (the Unity null
        // comparison), StolenCars becomes 1, and the car takes the Player tag, starts the game and
        // becomes the camera's target.
        Engine.Run(3f);
        Assert.True(walker == null);
        Assert.Equal(1, PlayerPrefs.GetInt("StolenCars"));
        Assert.Equal("Player", car.tag);
        Assert.True(Score.gameStarted);
        Assert.Same(car.transform, cam.target);
    }

    // On sand carCtrl2 swaps to its sand emitters; carTestii keeps its rear grip at rest and a
    // fall out of the world ends the run.
    [Fact]
    public void CarsUseTheirSandEmittersKeepRearGripAndCrashWhenFallingOut()
    {
        Calm();
        // This is the same Loader setup Level uses in RunTests, without the scene load, so
        // GameManager.Instance exists when the run ends.
        GameObject prefab = Engine.NewObject("GameManager", true);
        prefab.AddComponent<GameManager>();
        Add<Loader>("loader").gameManager = prefab;
        Add<getButtons>("buttons");
        Ground("Sand");
        carCtrl2 ctrl = Car("car", new Vector3(0, 0.5f, 0)).AddComponent<carCtrl2>();
        ctrl.skidLeft = Add<ParticleSystem>("car/skidL");
        ctrl.skidRight = Add<ParticleSystem>("car/skidR");
        GameObject testii = Car("testii", new Vector3(20, 1, 0));
        var wheels = new WheelCollider[4];
        for (int i = 0; i < 4; i++) wheels[i] = Add<WheelCollider>("testii/wheel" + i);
        carTestii wheelCar = testii.AddComponent<carTestii>();
        wheelCar.FrontLeftWheel = wheels[0]; wheelCar.FrontRightWheel = wheels[1];
        wheelCar.BackLeftWheel = wheels[2]; wheelCar.BackRightWheel = wheels[3];

        Engine.Run(1f);
        // After 1 s on sand, the emitters carry their sand names.
        Assert.Equal("skidSandLeft", ctrl.skidLeft.name);
        Assert.Equal("skidSandRight", ctrl.skidRight.name);
        // With the car at rest, both rear wheels keep a forward friction stiffness of 1.
        Assert.Equal(1f, wheels[2].forwardFriction.stiffness, 3);
        Assert.Equal(1f, wheels[3].forwardFriction.stiffness, 3);

        // Moving testii to y -10 and running one frame is enough to end the run.
        testii.transform.position = new Vector3(20, -10, 0);
        Engine.Frame();
        Assert.True(Score.gameOver);
    }

    // A hit enemy falls apart: every piece leaves the hierarchy with a Rigidbody, none is skipped.
    [Fact]
    public void HitNavigatorDropsEveryPiece()
    {
        Engine.NewObject("player").tag = "Player";
        navigatorAI enemy = Car("enemy", Vector3.zero).AddComponent<navigatorAI>();
        enemy.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
        enemy.exploPrefab = Engine.NewObject("explo", true);
        // Four child pieces are created under enemy by path.
        for (int i = 0; i < 4; i++) Engine.NewObject("enemy/piece" + i);
        Engine.Frame();

        // After Bump the enemy has no children left, and each of the four pieces, now found by
        // name at the root, has its own Rigidbody.
        enemy.Bump();
        Assert.Equal(0, enemy.transform.childCount);
        for (int i = 0; i < 4; i++) Assert.NotNull(GameObject.Find("piece" + i).GetComponent<Rigidbody>());
    }

    [Fact]
    public void TruckProgressCountsToSevenAndMoonScoresReachTheirBoard()
    {
        // With CurrentSpecial set to 1 and TRUCK selected, the price tag shows progress out of 7.
        PlayerPrefs.SetInt("CurrentSpecial", 1);
        PlayerPrefs.SetString("CurrentSelection", "TRUCK");
        TextMesh tag = Engine.NewObject("price").AddComponent<TextMesh>();
        tag.gameObject.AddComponent<priceTag2>().teksti = tag;
        Add<GPManager>("GPManager");
        Engine.Frame();
        Assert.EndsWith("/7", tag.text);

        // Only moon has a stored time here. mall is submitted with no mall_time set.
        PlayerPrefs.SetFloat("moon_time", 12.5f);
        GameObject helper = Engine.NewObject("helper");
        helper.AddComponent<Seldetec.GpReportScoreHelper2>();
        helper.SendMessage("SubmitScoreByLevelName", "mall");
        helper.SendMessage("SubmitScoreByLevelName", "moon");
        string best = null;
        Social.LoadScores("LEADERBOARD_ID_MOON", s => best = s.Length > 0 ? s[0].formattedValue : "<none>");
        Assert.Equal("12500", best);
    }

    // A walker and a ragdoll hero that step off into the void crash when they fall below -5: the
    // walker's run ends (once), the hero drops into its ragdoll.
    [Fact]
    public void WalkersFallingOutOfTheWorldCrash()
    {
        Calm();
        Add<GameManager>("GameManager");
        Add<follower>("mainCamRoot");
        Add<getButtons>("buttons");
        GameObject boom = Engine.NewObject("boom", true);
        // Neither body has ground beneath it, so both fall from y 0 under gravity, the walker at
        // the origin and the hero at x 10.
        GameObject walker = Engine.NewObject("walker");
        walker.AddComponent<Rigidbody>();
        walker.AddComponent<BoxCollider>();
        walker.AddComponent<Animation>();
        humanCtrl human = walker.AddComponent<humanCtrl>();
        human.noSkidmarks = true;
        // The ragdoll template is cloned when the walker crashes, and the test counts those
        // clones.
        human.ragdoll = Engine.NewObject("ragdoll", true).transform;
        human.exploPrefab = boom;
        GameObject hero = Engine.NewObject("hero");
        hero.transform.position = new Vector3(10, 0, 0);
        Engine.NewObject("hero/Armature").AddComponent<ragdollRise>();
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<BoxCollider>();
        hero.AddComponent<Animation>();
        humanCtrl1 ragdoll = hero.AddComponent<humanCtrl1>();
        ragdoll.armature = Engine.FindPath("hero/Armature").transform;
        ragdoll.noSkidmarks = true;
        ragdoll.exploPrefab = boom;

        // 1.5 s is long enough for both bodies to pass -5. The run is over, one ragdoll(Clone)
        // exists, and two boom(Clone)s exist, one for each body.
        Engine.Run(1.5f);
        Assert.True(Score.gameOver);
        Assert.Single(Engine.AllObjects().FindAll(g => g.name == "ragdoll(Clone)"));
        Assert.Equal(2, Engine.AllObjects().FindAll(g => g.name == "boom(Clone)").Count);
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }
}

