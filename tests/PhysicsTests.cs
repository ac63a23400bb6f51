using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PhysicsTests : EngineTest
{
    // A car resting on the ground drives into a building: the building's OnCollisionEnter scores and
    // removes it.
    [Fact]
    public void CarHittingBuildingScoresAndDestroysIt()
    {
        Score.score = 0;
        GameObject ground = Engine.NewObject("ground");
        ground.AddComponent<BoxCollider>();
        ground.transform.localScale = new Vector3(50, 1, 50);
        GameObject building = Engine.NewObject("building");
        building.AddComponent<BoxCollider>();
        building.AddComponent<explodeBuilding>().value = 3;
        building.transform.position = new Vector3(0, 1.5f, 5);
        GameObject car = Engine.NewObject("car");
        car.tag = "Player";
        car.AddComponent<BoxCollider>();
        Rigidbody rb = car.AddComponent<Rigidbody>();
        car.transform.position = new Vector3(0, 1.5f, -5);

        Engine.Run(0.5f);
        Assert.Equal(0, Score.score);
        Assert.Equal(1f, car.transform.position.y, 2);

        rb.velocity = new Vector3(0, 0, 10);
        Engine.Run(1f);
        Assert.Equal(3, Score.score);
        Assert.True(building == null);
    }

    // The puck entering the goal trigger scores once: its speed drops to a fifth and the goal stays
    // blocked for two seconds.
    [Fact]
    public void PuckThroughGoalTriggerSlowsOnce()
    {
        GameObject goal = Engine.NewObject("goal");
        goal.AddComponent<BoxCollider>().isTrigger = true;
        goalTrigger trigger = goal.AddComponent<goalTrigger>();
        goal.transform.localScale = new Vector3(4, 2, 1);
        GameObject puck = Engine.NewObject("kiekko");
        puck.AddComponent<BoxCollider>();
        Rigidbody rb = puck.AddComponent<Rigidbody>();
        rb.useGravity = false;
        rb.velocity = new Vector3(0, 0, 10);
        puck.transform.position = new Vector3(0, 0, -3);

        Engine.Run(0.5f);
        Assert.True(trigger.maali);
        Assert.Equal(2f, rb.velocity.z, 3);

        Engine.Run(2f);
        Assert.False(trigger.maali);
        Assert.Equal(2f, rb.velocity.z, 3);
    }

    // A click at the middle of the title camera's screen hits the button in front of it and sends it
    // Click, which picks the next car.
    [Fact]
    public void ClickOnButtonThroughCameraRaycastPicksNextCar()
    {
        Score.lukko = false;
        GameObject cam = Engine.NewObject("cam");
        cam.AddComponent<Camera>();
        cam.AddComponent<clickButtonsTitle>();
        GameObject car0 = Engine.NewObject("car0"), car1 = Engine.NewObject("car1");
        GameObject button = Engine.NewObject("button");
        button.tag = "Button";
        button.AddComponent<BoxCollider>();
        button.AddComponent<chooseCar>().autot = new[] { car0, car1 };
        button.transform.position = new Vector3(0, 0, 10);
        Engine.Frame();
        Assert.True(car0.activeSelf);

        Input.SetMouse(Screen.width / 2f, Screen.height / 2f, true);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerCar"));
        Assert.True(car1.activeSelf);
        Assert.False(car0.activeSelf);
    }
}
