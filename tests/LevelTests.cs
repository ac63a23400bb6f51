using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The level pieces: lap timing, hockey, the achievements kept in PlayerPrefs and what breaks on a hit.
[Collection("Engine")]
public class LevelTests : EngineTest
{
    // A Player car on an arm 5 units from a hub that turns spin degrees a second (+x toward -z).
    static GameObject Rider(string hub, Vector3 at, int spin)
    {
        rotateConstantly turn = Add<rotateConstantly>(hub);
        turn.spinni = spin;
        turn.transform.position = at;
        GameObject car = Engine.NewObject(hub + "/car");
        car.tag = "Player";
        car.AddComponent<BoxCollider>();
        car.AddComponent<Rigidbody>().isKinematic = true;
        car.transform.localPosition = new Vector3(5, 0, 0);
        return car;
    }

    static T Trigger<T>(string path, Vector3 at) where T : Component
    {
        GameObject go = Engine.NewObject(path);
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.AddComponent<MeshRenderer>();
        go.transform.position = at;
        return go.AddComponent<T>();
    }

    static GameObject Mover(string path, string tag, Vector3 at, Vector3 velocity)
    {
        GameObject go = Engine.NewObject(path);
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        Rigidbody rb = go.AddComponent<Rigidbody>();
        rb.useGravity = false;
        rb.velocity = velocity;
        go.transform.position = at;
        return go;
    }

    static GameObject Block(string path, Vector3 at)
    {
        GameObject go = Engine.NewObject(path);
        go.AddComponent<BoxCollider>();
        go.transform.position = at;
        return go;
    }

    static lapTimeTextStatic LapText()
    {
        lapTimeTextStatic text = Add<lapTimeTextStatic>("laptext");
        text.gameObject.AddComponent<TextMesh>();
        return text;
    }

    // Three gates round the ring of a Rider at the origin, numbered in the order it meets them.
    static checkpoint[] Gates(lapTimeTextStatic text)
    {
        Vector3[] at = { new Vector3(0, 0, -5), new Vector3(-4.33f, 0, 2.5f), new Vector3(4.33f, 0, 2.5f) };
        var gates = new checkpoint[3];
        for (int i = 0; i < 3; i++)
        {
            gates[i] = Trigger<checkpoint>("gate" + i, at[i]);
            gates[i].gameObject.tag = "Checkpoint";
            gates[i].porttinumero = i;
            gates[i].lapText = text;
        }
        return gates;
    }

    // ---- lap timing ----

    // In the desert the car goes round three gates: the first lap (from the start, 90°/s) seeds both
    // saved times; a faster lap (180°/s) lowers lap_time, keeps SlowestLap and is shown as mm:ss.hh.
    [Fact]
    public void GatesPassedInOrderCountLapsAndKeepFastestAndSlowest()
    {
        SceneManager.LoadScene("desert");
        Engine.Frame();
        Score.gameOver = false;
        Add<timer>("clock");
        GameObject car = Rider("hub", Vector3.zero, 90);
        car.AddComponent<lapCounterPlayer>();
        lapTimeTextStatic text = LapText();
        checkpoint[] gates = Gates(text);

        Engine.Run(5.2f);
        Assert.Equal(1, Score.lapCount);
        Assert.Equal(1, PlayerPrefs.GetInt("FullLap"));
        float first = PlayerPrefs.GetFloat("lap_time");
        Assert.InRange(first, 4.8f, 4.9f);
        Assert.Equal(first, PlayerPrefs.GetFloat("SlowestLap"));
        Assert.Equal(Color.green, gates[1].GetComponent<Renderer>().material.color);
        Assert.Equal(Color.red, gates[0].GetComponent<Renderer>().material.color);

        car.transform.parent.GetComponent<rotateConstantly>().spinni = 180;
        Engine.Run(2f);
        Assert.Equal(2, Score.lapCount);
        float fast = PlayerPrefs.GetFloat("lap_time");
        Assert.InRange(fast, 2.1f, 2.2f);
        Assert.Equal(first, PlayerPrefs.GetFloat("SlowestLap"));
        Assert.Equal("00:02.17", text.tm.text);
    }

    // The lap clock runs only in the desert; a gate passed out of turn does nothing; a slower lap
    // raises SlowestLap and leaves lap_time.
    [Fact]
    public void LapClockGateOrderAndSlowerLaps()
    {
        SceneManager.LoadScene("mall");
        Engine.Frame();
        Score.gameOver = false;
        Add<timer>("clock");
        GameObject car = Engine.NewObject("car");
        car.tag = "Player";
        car.AddComponent<lapCounterPlayer>();
        checkpoint[] gates = Gates(LapText());
        Engine.Run(1f);
        Assert.Equal(0f, Score.lapTime);
        Assert.True(Score.time > 0.9f);

        gates[0].ActivateUusKoodi();
        gates[2].ActivateUusKoodi();
        Assert.Equal(1, lapCounterPlayer.currentCheckpoint);
        gates[1].ActivateUusKoodi();
        gates[2].ActivateUusKoodi();
        Score.lapTime = 3f;
        gates[0].ActivateUusKoodi();
        gates[1].ActivateUusKoodi();
        gates[2].ActivateUusKoodi();
        Score.lapTime = 5f;
        gates[0].ActivateUusKoodi();
        Assert.Equal(2, Score.lapCount);
        Assert.Equal(3f, PlayerPrefs.GetFloat("lap_time"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("SlowestLap"));
        Assert.Equal(0f, Score.lapTime);
    }

    // A rider on a carousel (360°/s) past two gates: each turn is a lap on the text; the count is
    // saved only from lap 5 on.
    [Fact]
    public void CarouselCountsLapsAndSavesFromLapFive()
    {
        GameObject car = Rider("carousel", Vector3.zero, 360);
        carouselCounterPlayer counter = car.AddComponent<carouselCounterPlayer>();
        carouselCountTextStatic text = Add<carouselCountTextStatic>("text");
        text.gameObject.AddComponent<TextMesh>();
        checkpointCarousel c0 = Trigger<checkpointCarousel>("c0", new Vector3(0, 0, -5));
        checkpointCarousel c1 = Trigger<checkpointCarousel>("c1", new Vector3(0, 0, 5));
        counter.waypoints = new[] { c0.transform, c1.transform };
        c0.lapText = c1.lapText = text;

        // Past the first gate the second one is the green one.
        Engine.Run(0.3f);
        Assert.Equal(Color.red, c0.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.green, c1.GetComponent<Renderer>().material.color);
        Engine.Run(4.2f);
        Assert.Equal(4, carouselCounterPlayer.currentLap);
        Assert.Equal("4", text.tm.text);
        Assert.False(PlayerPrefs.HasKey("carouselCount"));
        Engine.Run(1f);
        Assert.Equal(5, PlayerPrefs.GetInt("carouselCount"));
    }

    // ---- hockey ----

    static maaliLamppu Lamp()
    {
        maaliLamppu lamp = Add<maaliLamppu>("lamp");
        lamp.lamppuRendi = lamp.gameObject.AddComponent<MeshRenderer>();
        lamp.valohehku = Engine.NewObject("lamp/glow");
        lamp.valohehku.AddComponent<MeshRenderer>();
        return lamp;
    }

    static goalTrigger Goal(maaliLamppu lamp)
    {
        goalTrigger goal = Trigger<goalTrigger>("goal", Vector3.zero);
        goal.transform.localScale = new Vector3(4, 2, 1);
        goal.lamppu = lamp.gameObject;
        return goal;
    }

    // The puck slides into the goal: the lamp glows, the goal is counted and saved as the best;
    // 2 s later the puck is back on its spot at rest and the lamp is white again.
    [Fact]
    public void PuckInGoalLightsLampSavesBestAndComesBack()
    {
        maaliLamppu lamp = Lamp();
        Goal(lamp);
        GameObject puck = Mover("kiekko", "Untagged", new Vector3(0, 0, -6), new Vector3(0, 0, 10));
        puck.AddComponent<kiekko>();

        Engine.Run(0.6f);
        Assert.True(lamp.valohehku.GetComponent<Renderer>().enabled);
        Assert.Equal(1, lamp.currentGoalCount);
        Assert.Equal(1, PlayerPrefs.GetInt("mostGoals"));
        Assert.NotEqual(Color.white, lamp.lamppuRendi.material.color);

        Engine.Run(2f);
        Assert.Equal(new Vector3(0, 0, -6), puck.transform.position);
        Assert.Equal(Vector3.zero, puck.GetComponent<Rigidbody>().velocity);
        Assert.False(lamp.valohehku.GetComponent<Renderer>().enabled);
        Assert.Equal(Color.white, lamp.lamppuRendi.material.color);
    }

    // Only the object named kiekko scores, and a higher best already saved stays.
    [Fact]
    public void OnlyThePuckScoresAndAHigherBestStays()
    {
        PlayerPrefs.SetInt("mostGoals", 5);
        maaliLamppu lamp = Lamp();
        goalTrigger goal = Goal(lamp);
        Mover("ball", "Untagged", new Vector3(0, 0, -3), new Vector3(0, 0, 10));
        Engine.Run(0.5f);
        Assert.False(goal.maali);
        Assert.Equal(0, lamp.currentGoalCount);

        Mover("kiekko", "Untagged", new Vector3(0, 0, -3), new Vector3(0, 0, 10));
        Engine.Run(0.5f);
        Assert.Equal(1, lamp.currentGoalCount);
        Assert.Equal(5, PlayerPrefs.GetInt("mostGoals"));
    }

    // ---- achievements kept in PlayerPrefs ----

    static birdTrigger Bird(string path, Vector3 at)
    {
        GameObject bird = Engine.NewObject(path);
        bird.AddComponent<Animation>();
        bird.AddComponent<BoxCollider>().isTrigger = true;
        bird.transform.position = at;
        return bird.AddComponent<birdTrigger>();
    }

    static iceCounter Lake(Vector3 at, int pieces)
    {
        iceCounter lake = Add<iceCounter>("lake");
        lake.transform.position = at;
        for (int i = 0; i < pieces; i++)
        {
            GameObject ice = Engine.NewObject("lake/ice" + i);
            ice.AddComponent<BoxCollider>();
            ice.AddComponent<Rigidbody>().isKinematic = true;
            ice.AddComponent<iceDrop>().achieveCounter = lake;
            ice.transform.localPosition = new Vector3(0, 0, 3 * i);
        }
        return lake;
    }

    // The player drives through the hundredth bird (Birdman), stays 5 s on the rails
    // (RailroadTime) and breaks every piece of a lake's ice (JarviAvattu).
    [Fact]
    public void PlayerEarnsBirdRailsAndIceAchievements()
    {
        Score.gameOver = false;
        PlayerPrefs.SetInt("BirdCount", 99);
        GameObject player = Mover("player", "Player", new Vector3(0, 0, -3), new Vector3(0, 0, 10));
        birdTrigger bird = Bird("bird", Vector3.zero);
        stayOnRails rails = Trigger<stayOnRails>("rails", new Vector3(0, 0, 100));
        iceCounter lake = Lake(new Vector3(0, 0, 200), 2);

        Engine.Run(0.5f);
        Assert.Equal(100, PlayerPrefs.GetInt("BirdCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Birdman"));
        Assert.True(bird.fly);

        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        player.transform.position = rails.transform.position;
        Engine.Run(4.9f);
        Assert.False(PlayerPrefs.HasKey("RailroadTime"));
        Engine.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("RailroadTime"));

        player.transform.position = new Vector3(0, 0, 197);
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        Engine.Run(0.7f);
        Assert.Equal(2, lake.count);
        Assert.Equal(1, PlayerPrefs.GetInt("JarviAvattu"));
        Engine.Run(1.6f);
        Assert.True(lake.transform.Find("ice0").GetComponent<iceDrop>().falling);
    }

    // A bird counts one player touch only, and an enemy only scares it; leaving the rails or the
    // game ending stops the rails clock; an ice piece hit twice counts once, so one of two pieces
    // does not open the lake.
    [Fact]
    public void AchievementsCountOnlyTheirOwnRules()
    {
        Score.gameOver = false;
        PlayerPrefs.SetInt("BirdCount", 5);
        birdTrigger bird = Bird("bird", Vector3.zero);
        GameObject enemy = Mover("enemy", "Enemy", Vector3.zero, Vector3.zero);
        Engine.Run(0.1f);
        Assert.True(bird.fly);
        Assert.Equal(5, PlayerPrefs.GetInt("BirdCount"));
        Object.Destroy(enemy);
        GameObject player = Mover("player", "Player", bird.transform.position, Vector3.zero);
        Engine.Run(0.1f);
        player.transform.position = new Vector3(0, 0, 50);
        Engine.Run(0.1f);
        player.transform.position = bird.transform.position;
        Engine.Run(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("BirdCount"));

        stayOnRails rails = Trigger<stayOnRails>("rails", new Vector3(0, 0, 100));
        player.transform.position = rails.transform.position;
        Engine.Run(3f);
        player.transform.position = new Vector3(0, 0, 150);
        Engine.Run(0.1f);
        Assert.Equal(0f, rails.timer);
        player.transform.position = rails.transform.position;
        Engine.Run(1f);
        Score.gameOver = true;
        Engine.Run(5f);
        Assert.InRange(rails.timer, 0.9f, 1.1f);
        Assert.False(PlayerPrefs.HasKey("RailroadTime"));
        Score.gameOver = false;

        iceCounter lake = Lake(new Vector3(0, 0, 200), 2);
        player.transform.position = new Vector3(0, 0, 200);
        Engine.Run(0.1f);
        player.transform.position = new Vector3(0, 0, 190);
        Engine.Run(0.1f);
        player.transform.position = new Vector3(0, 0, 200);
        Engine.Run(0.1f);
        Assert.Equal(1, lake.count);
        Assert.False(PlayerPrefs.HasKey("JarviAvattu"));
    }

    // ---- destructibles ----

    // The player drives through a parked car (thrown by an explosion force from the hitter), a truck
    // (explosion and flames at its point, flames riding the truck, thrown up) and a light prop (one
    // hit of three); a bullet flying into an explodable barrel costs it a hit point, and a second
    // Splode hides it and leaves its explosion.
    [Fact]
    public void HitsThrowCarsBlowTheTruckKnockPropsAndSplodeBarrels()
    {
        Score.gameOver = false;
        GameObject boom = Engine.NewObject("boom", true), fire = Engine.NewObject("fire", true);
        Mover("player", "Player", new Vector3(0, 0, 0), new Vector3(0, 0, 10));
        carExploder parked = Block("parked", new Vector3(0, 0, 5)).AddComponent<carExploder>();
        rekkaExploder truck = Block("truck", new Vector3(0, 0, 15)).AddComponent<rekkaExploder>();
        truck.explosionPoint = Engine.NewObject("truck/point").transform;
        truck.explosionPoint.localPosition = new Vector3(0, 1, 0);
        truck.rajahdys = boom;
        truck.liekit = fire;
        kaatuvainen prop = Block("prop", new Vector3(0, 0, 25)).AddComponent<kaatuvainen>();

        Engine.Run(0.45f);
        Rigidbody parkedBody = parked.GetComponent<Rigidbody>();
        Assert.Equal(500f, parkedBody.mass);
        Assert.Equal(10f, parked.impakti, 3);
        Assert.True(parkedBody.velocity.y > 1f && parkedBody.velocity.z > 0.5f);

        Engine.Run(1f);
        Assert.True(truck.GetComponent<Rigidbody>().velocity.y > 1.5f);
        Assert.NotNull(Engine.FindPath("boom(Clone)"));
        Assert.Equal(truck.transform, Engine.FindPath("truck/fire(Clone)").transform.parent);
        Engine.Run(1.2f);
        Assert.Equal(2, prop.hitpoints);

        explode barrel = Block("barrel", new Vector3(20, 0, 10)).AddComponent<explode>();
        barrel.gameObject.tag = "Explodable";
        barrel.hp = 2;
        barrel.exploPrefab = boom;
        bulletPhysics bullet = Add<bulletPhysics>("bullet");
        bullet.gameObject.AddComponent<MeshRenderer>();
        bullet.transform.position = new Vector3(20, 0, 0);
        bullet.speed = 20;
        Engine.Run(0.6f);
        Assert.True(bullet.detonated);
        Assert.Equal(1, barrel.hp);
        Assert.True(barrel.gameObject.activeSelf);
        barrel.SendMessage("Splode");
        Assert.False(barrel.gameObject.activeSelf);
        Assert.Equal(2, Engine.AllObjects().FindAll(g => g.name == "boom(Clone)").Count);

        // A bullet into an enemy car made of two colliders goes off once.
        Block("enemy", new Vector3(-20, 0, 5)).tag = "Enemy";
        Block("enemy/cab", new Vector3(-19.4f, 0, 5)).tag = "Enemy";
        bulletPhysics shot = Add<bulletPhysics>("shot");
        shot.gameObject.AddComponent<MeshRenderer>();
        shot.transform.position = new Vector3(-19.7f, 0, 3);
        shot.explosionPrefab = boom;
        Engine.Run(0.5f);
        Assert.True(shot.detonated);
        Assert.Equal(3, Engine.AllObjects().FindAll(g => g.name == "boom(Clone)").Count);
    }

    // A rain preset picked for a lamp that has no rain object still sets up its thunder.
    [Fact]
    public void RainPresetWithoutARainObjectStillThunders()
    {
        PlayerPrefs.SetInt("WeatherChanges", 1);
        UnityEngine.Random.Seed(2);
        lamppuPreset lamp = Add<lamppuPreset>("lamp");
        lamp.gameObject.AddComponent<Light>();
        lamp.ambient = Engine.NewObject("ambient", true);
        lamp.threshold = 0;
        Engine.Run(2.1f);
        Assert.Equal(new Color(0.106f, 0.79f, 0.98f, 1f), lamp.usedColor);
        Assert.True(lamp.booli);
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    // A heavy prop moves only for a Tank; a prop's last hit makes it Explodable and gone 10 s later;
    // after game over nothing is knocked; exploders skip Ground and blow once; LandFall breaks on a hit
    // from any layer but 8, and from layer 8 only after 3 s of pushing; an idle bullet goes off on
    // its fuse.
    [Fact]
    public void DestructiblesReactOnlyAsTheirRulesSay()
    {
        Score.gameOver = false;
        kaatuvainen heavy = Block("heavy", new Vector3(0, 0, 0)).AddComponent<kaatuvainen>();
        heavy.heavy = true;
        GameObject car = Mover("car", "Player", new Vector3(0, 0, -2), new Vector3(0, 0, 10));
        Engine.Run(0.3f);
        Assert.Equal(3, heavy.hitpoints);
        Mover("tank", "Tank", new Vector3(0, 0, -2), new Vector3(0, 0, 10));
        Engine.Run(0.3f);
        Assert.Equal(2, heavy.hitpoints);
        kaatuvainen light = Block("light", new Vector3(0, 0, 50)).AddComponent<kaatuvainen>();
        light.hitpoints = 1;
        Engine.Frame();
        Score.gameOver = true;
        light.Bump();
        Assert.Equal(1, light.hitpoints);
        Score.gameOver = false;
        light.Bump();
        Assert.Equal("Explodable", light.tag);
        Assert.NotNull(light.GetComponent<destroy10>());
        Engine.Run(10.1f);
        Assert.True(light == null);

        GameObject boom = Engine.NewObject("boom", true);
        rekkaExploder truck = Block("truck", new Vector3(0, 0, 100)).AddComponent<rekkaExploder>();
        truck.explosionPoint = truck.transform;
        truck.rajahdys = truck.liekit = boom;
        Mover("ground", "Ground", new Vector3(0, 0, 98), new Vector3(0, 0, 10));
        Engine.Run(0.3f);
        Assert.Null(truck.GetComponent<Rigidbody>());
        car.transform.position = new Vector3(0, 0, 98);
        Engine.Run(0.3f);
        car.transform.position = new Vector3(0, 0, 98);
        Engine.Run(0.3f);
        Assert.Equal(2, Engine.AllObjects().FindAll(g => g.name == "boom(Clone)").Count); // explosion and flames, once

        LandFall pushed = Block("pushed", new Vector3(0, 0, 200)).AddComponent<LandFall>();
        LandFall rammed = Block("rammed", new Vector3(10, 0, 200)).AddComponent<LandFall>();
        car.layer = 8;
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        car.transform.position = new Vector3(0, 0, 199.5f);
        Mover("cart", "Untagged", new Vector3(10, 0, 198), new Vector3(0, 0, 10));
        Engine.Run(2.5f);
        Assert.True(pushed.gameObject.activeSelf);
        Assert.False(rammed.gameObject.activeSelf);
        Engine.Run(1f);
        Assert.False(pushed.gameObject.activeSelf);

        bulletPhysics bullet = Add<bulletPhysics>("bullet");
        bullet.gameObject.AddComponent<MeshRenderer>();
        bullet.transform.position = new Vector3(0, 50, 0);
        Engine.Run(2.7f);
        Assert.False(bullet.detonated);
        Engine.Run(0.2f);
        Assert.True(bullet.detonated);
        Engine.Run(1.1f);
        Assert.True(bullet == null);
    }
}
