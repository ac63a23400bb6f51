/*
 * Checks the menu and save flow: scene-changing buttons and the escape key, the splash delay,
 * restarting a level, buying with credits, recording best times, and the look chosen for each
 * level. Each test adds only the components it needs, advances frames or seconds, and then reads
 * MySceneLoader.loadedLevelName, the captured output, PlayerPrefs or the SaveData stored under
 * "MySaves".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Engine")]
public class SceneAndSaveTests : EngineTest
{
    /// <summary>
    /// Loads a scene and runs one frame so the scene is in place before objects are added.
    /// </summary>
    static void LoadScene(string name) { SceneManager.LoadScene(name); Engine.Frame(); }

    /// <summary>
    /// Reads a level's best time from the SaveData serialized under "MySaves", so a test can check
    /// that a record reached the save data as well as PlayerPrefs.
    /// </summary>
    static float SavedHighscore(string level) { return PlayerPrefsSerializer.Load<SaveData>("MySaves").highscores[level]; }

    [Fact]
    public void GoToButtonsAndEscapeLoadTheirScene()
    {
        var goTo = Add<buttonGoTo>("goTo");
        // Empty material and sprite arrays are enough for these buttons, and one frame lets each
        // button start before Click is sent.
        goTo.materials = new Material[0];
        goTo.whereTo = "customize";
        Engine.Frame();
        goTo.SendMessage("Click");
        Engine.Run(0.3f);
        Assert.Equal("customize", MySceneLoader.loadedLevelName());

        var goToCS = Add<buttonGoToCS>("goToCS");
        goToCS.materials = new Material[0];
        goToCS.whereTo = "credits";
        Engine.Frame();
        goToCS.SendMessage("Click");
        Engine.Run(0.3f);
        Assert.Equal("credits", MySceneLoader.loadedLevelName());

        var sprite = Add<spriteButtonGoTo>("sprite");
        sprite.frames = new Sprite[0];
        sprite.whereTo = "selectStage";
        Engine.Frame();
        sprite.SendMessage("Click");
        Engine.Run(0.3f);
        Assert.Equal("selectStage", MySceneLoader.loadedLevelName());

        Add<escapeGoTo>("escape");
        Engine.Frame();
        // Holding escape through one frame is enough to load title.
        Input.SetKey("escape", true);
        Engine.Frame();
        Assert.Equal("title", MySceneLoader.loadedLevelName());
    }

    [Fact]
    public void SplashLoadsTitleAfterItsDelay()
    {
        Add<splashScreen>("splash");
        Engine.Run(1.5f);
        // At 1.5 s the loaded name is still empty, and by 1.7 s title has loaded, so the splash
        // delay falls between the two.
        Assert.Equal("", MySceneLoader.loadedLevelName());
        Engine.Run(0.2f);
        Assert.Equal("title", MySceneLoader.loadedLevelName());
        Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
    }

    [Fact]
    public void RestartReloadsTheScene()
    {
        Add<GameManager>("GameManager");
        LoadScene("mall");
        var gui = Add<GUIManager>("gui");
        // Restart reloads mall, so the output then holds two "scene: mall" lines: the first load
        // and the reload.
        gui.SendMessage("Restart");
        Engine.Frame();
        Assert.Equal(2, output.Count(l => l == "scene: mall"));
        // gui == null goes through UnityEngine.Object's overloaded comparison, which is true for a
        // destroyed object, so this shows the reload destroyed the GUIManager.
        Assert.True(gui == null);
    }

    [Fact]
    public void BuyingSpendsCreditsAndUnlocksOnlyWhenAffordable()
    {
        Add<Camera>("Camera_PURCHASE");
        var data = Add<DataManager>("GameManager");
        Add<purchaseInit>("purchase");
        var background = Add<MeshRenderer>("background");
        var submit = Add<buttonSubmitPurchase>("submit");
        submit.taustaplanssi = background;
        submit.taustaplanssinMatskut = new[] { new Material(), new Material() };
        // VAN costs 5000 and the player holds 4000 credits, so the first click must change
        // nothing.
        PlayerPrefs.SetString("CurrentSelection", "VAN");
        PlayerPrefs.SetInt("CurrentPrice", 5000);
        PlayerPrefs.SetInt("totalMoney", 4000);
        Engine.Frame();
        // The unlocked count is taken after setup, so both purchase attempts compare against the
        // same starting point.
        int unlocked = data.unlockedCount();

        Purchase.Pause();
        Engine.Frame();
        submit.SendMessage("Click");
        Engine.Run(0.5f);
        Assert.Equal(4000, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("VANPurchased"));
        Assert.Equal(unlocked, data.unlockedCount());

        // With 6000 credits the second click pays 5000, which leaves 1000, and unlocks VAN.
        PlayerPrefs.SetInt("totalMoney", 6000);
        Purchase.Pause();
        Engine.Frame();
        submit.SendMessage("Click");
        Engine.Run(0.5f);
        Assert.Equal(1000, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("VANPurchased"));
        Assert.Equal(unlocked + 1, data.unlockedCount());
        Assert.Equal("VAN", PlayerPrefs.GetString("UnlockedSomething"));
    }

    [Fact]
    public void BestTimesReachPrefsAndSaveData()
    {
        Add<GameManager>("GameManager").gameObject.AddComponent<DataManager>();
        LoadScene("mall");
        var helper = Add<ScoreJSHelper>("score");
        Engine.Frame();
        Score.time = 75.5f;
        // GameOver with Score.time at 75.5 writes mall_time and the mall entry of the saved
        // highscores.
        helper.GameOver();
        Assert.Equal(75.5f, PlayerPrefs.GetFloat("mall_time"));
        Assert.Equal(75.5f, SavedHighscore("mall"));

        // sumUpGlobalTime adds up the stored level times, 75.5 for mall plus 10 for desert, giving
        // 85.5, and writes it to global_time in both stores.
        PlayerPrefs.SetFloat("desert_time", 10f);
        Add<sumUpGlobalTime>("sum");
        Engine.Frame();
        Assert.Equal(85.5f, PlayerPrefs.GetFloat("global_time"));
        Assert.Equal(85.5f, SavedHighscore("global_time"));
    }

    [Fact]
    public void LevelLookFollowsTheLoadedScene()
    {
        LoadScene("suburbia");
        // The test builds 15 materials and 18 textures. In suburbia, index 1 is the one picked for
        // the ground material, the sign texture and the skybox.
        Material[] materials = Enumerable.Range(0, 15).Select(i => new Material()).ToArray();
        Texture[] textures = Enumerable.Range(0, 18).Select(i => (Texture)new Texture2D()).ToArray();
        GameObject ground = Engine.NewObject("ground");
        var renderer = ground.AddComponent<MeshRenderer>();
        ground.AddComponent<setMaterial>().materials = materials;
        var sign = Engine.NewObject("sign");
        var signRenderer = sign.AddComponent<MeshRenderer>();
        sign.AddComponent<setTexture>().textures = textures;
        var sky = Add<skybox_select>("sky");
        sky.materials = materials;
        sky.pakocalypse = new[] { new Material() };
        var name = Add<TextMesh>("name");
        name.gameObject.AddComponent<levelname>();
        var news = Add<TextMesh>("news");
        news.gameObject.AddComponent<newsText>();
        Engine.Frame();

        Assert.Same(materials[1], renderer.sharedMaterial);
        Assert.Same(textures[1], signRenderer.sharedMaterial.mainTexture);
        Assert.Same(materials[1], RenderSettings.skybox);
        Assert.Equal("SUBURBIA", name.text);
        Assert.Equal("MUSCLE CAR FLEES POLICE AT SUBURBAN NEIGHBORHOODS!", news.text);
    }
}
