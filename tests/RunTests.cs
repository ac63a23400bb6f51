/*
 * Runs whole level scenarios through the engine harness. Each test builds its world from bare
 * objects and components, advances it by frames or by seconds of game time, and then reads the
 * results from the Score, Enemy, Civilian and Zombie statics, GameManager.Instance, PlayerPrefs or
 * the captured output. Level and Box are the shared builders. Many tests set or reset those
 * statics by hand before building, because static fields are shared by every test in the process.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

// A level's run: start, crash and game over, the police chase and the spawners, civilians and zombies.
[Collection("Engine")]
public class RunTests : EngineTest
{
    // Loads the scene and sets up its Loader, which makes the GameManager from its prefab.
    static void Level(string scene)
    {
        SceneManager.LoadScene(scene);
        // Unity applies LoadScene on the following frame, so this frame puts the scene in place
        // before the prefab and Loader are added.
        Engine.Frame();
        GameObject prefab = Engine.NewObject("GameManager", true);
        prefab.AddComponent<GameManager>();
        Add<Loader>("loader").gameManager = prefab;
    }

    /// <summary>
    /// Makes a named object with a BoxCollider at a world position and scale. The crash, chase and
    /// wreck tests use these boxes as cars, walls, rocks and pillars, and their collisions decide
    /// the outcome.
    /// </summary>
    static GameObject Box(string path, Vector3 position, Vector3 scale)
    {
        GameObject go = Engine.NewObject(path);
        go.AddComponent<BoxCollider>();
        go.transform.position = position;
        go.transform.localScale = scale;
        return go;
    }

    /// <summary>
    /// Fails the test if any captured output line begins with "error:". A run that reaches the
    /// asserted state but logs errors along the way still fails.
    /// </summary>
    void NoErrors()
    {
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    [Fact]
    public void LevelStartResetsScoreAndEnemiesAndCountsThePlay()
    {
        // The scene loads and a frame runs before the stale values are set, so the assertions pass
        // only if core's start resets them.
        SceneManager.LoadScene("suburbia");
        Engine.Frame();
        Score.score = 7;
        // This is pre-start enemy state that core has to clear, because Enemy.count must read 0
        // afterwards.
        Enemy.Calculate(4);
        PlayerPrefs.SetInt("PlayCount", 2);
        Add<core>("core");
        Engine.Frame();
        Assert.Equal(0, Score.score);
        Assert.Equal(0, Enemy.count);
        // The stored play count goes from 2 to 3 on this start, and alkuMenu takes the same value,
        // 3.
        Assert.Equal(3, Score.alkuMenu);
        Assert.Equal(3, PlayerPrefs.GetInt("PlayCount"));
    }

    // The car hits a wall at 60 s survived: 750·ceil(2²/1.767) + 60·20 = 3450 credits are paid, the
    // records are kept, and 1.5 s later the restart lets gainCredits count the payout up.
    [Fact]
    public void CrashEndsTheRunPaysOutAndRestarts()
    {
        GPManager.Instance = null; // no Play Games manager in this level (one left by another test is destroyed)
        Level("mall");
        Add<core>("core");
        GameObject credits = Engine.NewObject("credits");
        credits.AddComponent<TextMesh>();
        credits.AddComponent<MeshRenderer>();
        gainCredits counter = credits.AddComponent<gainCredits>();
        // The car's unit box spans z -0.5 to 0.5, and it has no gravity so it stays level.
        GameObject car = Box("car", Vector3.zero, Vector3.one);
        car.tag = "Player";
        car.AddComponent<Rigidbody>().useGravity = false;
        car.AddComponent<carCtrl2>().noSkidmarks = true;
        // From 100 credits, the expected total of 3550 is 100 plus the payout of 3450.
        PlayerPrefs.SetInt("totalMoney", 100);
        Engine.Frame();
        // Time and score are set after the first frame, so the crash records these values:
        // mall_time 60 and mall_score 4.
        Score.time = 60f;
        Score.score = 4;

        // The wall's box spans z 0.3 to 1.3 and already overlaps the car's box, so the crash comes
        // within three frames.
        Box("wall", new Vector3(0, 0, 0.8f), Vector3.one);
        Engine.Frames(3);
        Assert.True(Score.gameOver);
        Assert.True(GameManager.Instance.gameOver);
        Assert.Equal(3450, PlayerPrefs.GetInt("plusMoney"));
        Assert.Equal(3550, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal(60f, PlayerPrefs.GetFloat("mall_time"));
        Assert.Equal(4, PlayerPrefs.GetInt("mall_score"));

        // At 1.3 s after the crash the restart has not happened yet, and by 2.3 s it has, which
        // brackets its delay.
        Engine.Run(1.3f);
        Assert.False(Score.restart);
        Engine.Run(1f);
        Assert.True(Score.restart);
        // counter.laske reaches the full payout, and the label shows it with a "+" before it and "
        // CREDITS" after it.
        Assert.Equal(3450, counter.laske);
        Assert.Equal("+3450 CREDITS", credits.GetComponent<TextMesh>().text);
        NoErrors();
    }

    [Fact]
    public void PoliceCarChasesThePlayerAndItsWreckCounts()
    {
        Level("mall");
        Add<core>("core");
        // The player's box spans z 19.5 to 20.5 and the police box spans z -0.5 to 0.5, which
        // leaves a 19-unit gap to close.
        Box("player", new Vector3(0, 0, 20), Vector3.one).tag = "Player";
        GameObject police = Box("police", Vector3.zero, Vector3.one);
        police.AddComponent<Rigidbody>().useGravity = false;
        police.AddComponent<NavMeshAgent>();
        carAInavmesh ai = police.AddComponent<carAInavmesh>();
        ai.isPolice = true;
        ai.exploPrefab = Engine.NewObject("explosion", true);
        Engine.Frame();
        Assert.Equal(1, Enemy.count);

        Engine.Run(0.5f);
        // After 0.5 s the police car has covered at least 5 units toward the player but has not
        // reached it.
        Assert.InRange(police.transform.position.z, 5f, 19f);
        Engine.Run(1.5f);
        // By 2 s the police car has wrecked and is deactivated. Its single wreck shows as one
        // point each in Score.score, OfficerDown and carCrashes, and it leaves Enemy.count.
        Assert.False(police.activeSelf);
        Assert.Equal(1, Score.score);
        Assert.Equal(1, PlayerPrefs.GetInt("OfficerDown"));
        Assert.Equal(1, GameManager.Instance.carCrashes);
        Assert.Equal(0, Enemy.count);
        NoErrors();
    }

    // Three spawners share one enemy cap of 3 (the enemies have no colliders, so none crash).
    [Fact]
    public void SpawnersStopAtTheSharedEnemyCap()
    {
        // No level or core is built here, so the run state is set directly to give the spawners a
        // started, live game.
        Enemy.Reset();
        Score.gameStarted = true;
        Score.gameOver = false;
        Engine.NewObject("player").tag = "Player";
        GameObject enemy = Engine.NewObject("enemy", true);
        enemy.AddComponent<Rigidbody>().useGravity = false;
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<carAInavmesh>();
        Transform point = Engine.NewObject("point").transform;
        GameObject rallyPoint = Engine.NewObject("rallyPoint");
        // The rally spawner's point carries an ObstacleSpawnpoint, as in the cooldown test below.
        rallyPoint.AddComponent<ObstacleSpawnpoint>();

        spawner first = Add<spawner>("spawner");
        first.vihu = enemy; first.spawnPoints = new[] { point }; first.delay = 0.3f; first.maxEnemies = 3;
        spawnManager second = Add<spawnManager>("spawnManager");
        second.vihu = enemy; second.spawnPoints = new[] { point }; second.delay = 0.3f; second.maxEnemies = 3;
        spawnerRally third = Add<spawnerRally>("spawnerRally");
        third.vihuRandom = new[] { enemy }; third.cops = new[] { enemy };
        // With 0.3 s delays over 3 s, each spawner has about ten chances to spawn. The shared
        // Enemy.count is what holds the sum to 3.
        third.spawnPoints = new[] { rallyPoint.transform }; third.delay = 0.3f; third.maxEnemies = 3;

        Engine.Run(3f);
        Assert.Equal(3, Enemy.count);
        // Only the total is checked, not how the three spawners split it.
        Assert.Equal(3, first.spawned + second.spawned + third.spawned);
        NoErrors();
    }

    // A used rally point cools down, so the next spawn goes to the other point.
    [Fact]
    public void RallySpawnerSkipsPointsOnCooldown()
    {
        Enemy.Reset();
        Score.gameStarted = true;
        Score.gameOver = false;
        Score.time = 0;
        // Seeding Random makes the rally's picks repeat from run to run.
        Random.Seed(3);
        ObstacleSpawnpoint a = Add<ObstacleSpawnpoint>("a"), b = Add<ObstacleSpawnpoint>("b");
        spawnerRally rally = Add<spawnerRally>("rally");
        rally.vihuRandom = new[] { Engine.NewObject("rock", true) };
        // With an empty cops array, the rock template is the only thing the rally can spawn.
        rally.cops = new GameObject[0];
        rally.spawnPoints = new[] { a.transform, b.transform };
        rally.delay = 0.5f;

        // At a 0.5 s delay, 0.9 s gives two spawns. A point cools down after each use, so the
        // second spawn lands on the other point, and then neither point reads isReady.
        Engine.Run(0.9f);
        Assert.Equal(2, rally.spawned);
        Assert.False(a.isReady);
        Assert.False(b.isReady);
    }

    // Civilians and zombies spawn up to their caps; civilians crash into a wall ahead of them, and
    // the player runs over both zombies.
    [Fact]
    public void CiviliansAndZombiesSpawnToTheirCapsAndScoreWhenHit()
    {
        // No level is loaded here, so the borders, Score and both counters are set by hand.
        Score.Borders(280, -280, -280, 280);
        Score.Reset();
        Score.gameStarted = true;
        Score.gameOver = false;
        Civilian.count = 0;
        Zombie.count = 0;
        // ZombieKillCount starts at 5, so the two kills bring it to 7.
        PlayerPrefs.SetInt("ZombieKillCount", 5);
        GameObject civilian = Engine.NewObject("civilian", true);
        civilian.AddComponent<BoxCollider>();
        civilian.AddComponent<Rigidbody>();
        civilian.AddComponent<civilianAI>().exploPrefab = Engine.NewObject("explosion", true);
        GameObject zombie = Engine.NewObject("zombie", true);
        zombie.AddComponent<BoxCollider>();
        // Each zombie is worth 1, so two kills give zombiescore 2.
        zombie.AddComponent<zombieKill>().value = 1;

        spawnerCivilian civilians = Add<spawnerCivilian>("civilians");
        civilians.vihu = new[] { civilian };
        civilians.spawnPoints = new[] { Engine.NewObject("start").transform };
        civilians.endPoints = new[] { Engine.NewObject("end").transform };
        // Civilians spawn at the origin and head for z 100. The wall built below spans z 29.5 to
        // 30.5 and x -10 to 10, so it stands in their path.
        civilians.endPoints[0].position = new Vector3(0, 0, 100);
        civilians.delay = 0.2f; civilians.maxCivilians = 2;
        spawnerZombie zombies = Add<spawnerZombie>("zombies");
        zombies.vihu = zombie;
        zombies.spawnPoints = new[] { Engine.NewObject("grave").transform };
        // Zombies spawn at x 50, away from the civilians' path.
        zombies.spawnPoints[0].position = new Vector3(50, 0, 0);
        zombies.delay = 0.5f; zombies.maxZombies = 2;
        Box("wall", new Vector3(0, 0, 30), new Vector3(20, 100, 1));

        // 1.7 s is enough for civilians every 0.2 s and zombies every 0.5 s to reach their cap of
        // 2, and the counts stay there.
        Engine.Run(1.7f);
        Assert.Equal(2, Civilian.count);
        Assert.Equal(2, civilians.spawned);
        Assert.Equal(2, Zombie.count);
        Assert.Equal(2, zombies.spawned);

        // The player box is placed on the zombies' spawn point, so it overlaps both zombies at
        // once. Two frames register both kills, and then the box is moved to x -50, clear of
        // everything.
        GameObject player = Box("player", new Vector3(50, 0, 0), Vector3.one);
        player.tag = "Player";
        player.AddComponent<Rigidbody>().isKinematic = true;
        Engine.Frames(2);
        player.transform.position = new Vector3(-50, 0, 0);
        Assert.Equal(2, Score.zombiescore);
        Assert.Equal(7, PlayerPrefs.GetInt("ZombieKillCount"));
        Assert.Equal(0, Zombie.count);

        // 1.5 s more lets both civilians reach the wall and crash, and each crash adds one to
        // civilianscore.
        Engine.Run(1.5f);
        Assert.Equal(2, Score.civilianscore);
        NoErrors();
    }

    // Each wreck leaves its count once: a civilian pinned inside a wall for over 50 steps, a
    // civilian whose wreck hits a pillar after its crash, and an enemy car that is not police.
    [Fact]
    public void EveryWreckLeavesItsCountOnce()
    {
        Score.Borders(280, -280, -280, 280);
        Score.Reset();
        Civilian.count = 0;
        Enemy.count = 0;
        GameObject boom = Engine.NewObject("boom", true);
        // The wall spans x -5 to 5 and z -20 to 80, so the pinned civilian at the origin starts
        // inside it.
        Box("wall", new Vector3(0, 0, 30), new Vector3(10, 10, 100)).layer = 11;
        GameObject pinned = Box("pinned", Vector3.zero, Vector3.one);
        pinned.AddComponent<Rigidbody>().useGravity = false;
        pinned.AddComponent<civilianAI>().exploPrefab = boom;

        // This civilian's box ends at z 0.5 and the rock's box starts at z 0.7, so the crash comes
        // at once. The pillar spans z 140 to 160, beyond the endpoint at z 100.
        GameObject civilian = Box("civilian", new Vector3(100, 0, 0), Vector3.one);
        civilian.AddComponent<Rigidbody>().useGravity = false;
        civilian.AddComponent<ParticleSystem>();
        civilian.AddComponent<UnityEngine.AI.NavMeshAgent>();
        civilianAInavmesh route = civilian.AddComponent<civilianAInavmesh>();
        route.exploPrefab = boom;
        route.startpoint = Engine.NewObject("start").transform;
        route.endpoint = Engine.NewObject("end").transform;
        route.endpoint.position = new Vector3(100, 0, 100);
        Box("rock", new Vector3(100, 0, 1.2f), Vector3.one);
        Box("pillar", new Vector3(100, 0, 150), new Vector3(20, 20, 20));

        GameObject player = Engine.NewObject("player");
        player.tag = "Player";
        // The player and the enemy car sit 50 units apart at x -100, well clear of both civilians.
        player.transform.position = new Vector3(-100, 0, 50);
        GameObject car = Engine.NewObject("car");
        car.transform.position = new Vector3(-100, 0, 0);
        car.AddComponent<Rigidbody>().useGravity = false;
        car.AddComponent<UnityEngine.AI.NavMeshAgent>();
        car.AddComponent<carAInavmesh>().exploPrefab = boom;

        Engine.Frame();
        // After one frame, both civilians and the one non-police car are counted.
        Assert.Equal(2, Civilian.count);
        Assert.Equal(1, Enemy.count);
        // Kill is sent as a message with a zero argument, which wrecks the car directly.
        car.SendMessage("Kill", 0f);
        Engine.Run(1.5f);
        // The pinned civilian's civilianAI is gone and every count is back to 0, while
        // civilianscore is 1, not 2.
        Assert.Null(pinned.GetComponent<civilianAI>());
        Assert.False(car.activeSelf);
        Assert.Equal(0, Civilian.count);
        Assert.Equal(1, Score.civilianscore);
        Assert.Equal(0, Enemy.count);
        NoErrors();
    }

    // What starts before the player spawns waits for it without errors: the enemy car is set up
    // and counted, the camera and the saucer take the player once it is there; a car without
    // wheels drives without wheel colliders.
    [Fact]
    public void PiecesStartedBeforeThePlayerWaitForIt()
    {
        Calm();
        Enemy.count = 0;
        GameObject car = Engine.NewObject("car");
        car.AddComponent<Rigidbody>().useGravity = false;
        UnityEngine.AI.NavMeshAgent agent = car.AddComponent<UnityEngine.AI.NavMeshAgent>();
        car.AddComponent<carAInavmesh>();
        follower cam = Add<follower>("mainCamRoot");
        GameObject saucer = Engine.NewObject("saucer");
        saucer.AddComponent<Rigidbody>().useGravity = false;
        saucer.AddComponent<LineRenderer>();
        ufoAI ufo = saucer.AddComponent<ufoAI>();
        GameObject hover = Engine.NewObject("hover");
        hover.AddComponent<Rigidbody>().useGravity = false;
        hover.AddComponent<carTestii>().CarDriveSelect = carTestii.CarDriveType.NoWheels;

        // Three frames run with nothing tagged Player, and the car, camera, saucer and hover car
        // have to get through them without logging errors.
        Engine.Frames(3);
        // An agent speed of 16 and an Enemy.count of 2 show that setup finished even with no
        // player present.
        Assert.Equal(16f, agent.speed);
        Assert.Equal(2, Enemy.count);
        Assert.True(hover.GetComponent<carTestii>().grounded);
        NoErrors();

        // Once the player appears, within 0.5 s the agent's destination is the player's position,
        // and both the camera and the saucer target its transform.
        GameObject player = Engine.NewObject("player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0, 50);
        Engine.Run(0.5f);
        Assert.Equal(player.transform.position, agent.destination);
        Assert.Same(player.transform, cam.target);
        Assert.Same(player.transform, ufo.target);
        NoErrors();
    }
}

