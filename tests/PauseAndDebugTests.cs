/*
 * Covers the pause flow and option buttons, then the premium allowance and debug components. Level
 * builds a GUI camera and a pause camera, each carrying a click component that raycasts mouse
 * presses onto "Button"-tagged buttonScript objects, plus a "gui" root holding pause and
 * GUIManager. Click projects a button through a camera and holds the mouse for one frame, and
 * Escape does the same with the key. Asserts read Time.timeScale, core.isPaused, camera enablement
 * and PlayerPrefs. Debug tools are pressed by their OnGUI labels through GUI.Press, and Dispose
 * clears the run statics after every test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Menus and pause (clickButtons*, buttonScript, GUIManager, pause, gameOverPauseGUI), the premium
// allowance and the debug tools pressed through their OnGUI buttons.
[Collection("Engine")]
public class PauseAndDebugTests : EngineTest, System.IDisposable
{
    /// <summary>
    /// Set by Level. Click uses them to turn a button's world position into a screen point.
    /// </summary>
    Camera guiCam, pauseCam;

    // The run statics these tests change go back to a fresh start's values for the tests after.
    public void Dispose()
    {
        // A chained assignment: all five statics become false.
        Score.gameOver = Score.restart = Score.lukko = core.isPaused = Purchase.isPaused = false;
    }

    // A level's two cameras: the GUI camera passes clicks in play, the pause camera (looking at the
    // pause menu at x 100) while paused; the root "gui" holds GUIManager and pause.
    GameObject Level()
    {
        core.isPaused = false;
        core.unpausing = false;
        Score.gameOver = false;
        Score.restart = false;
        guiCam = Add<Camera>("Camera_GUI");
        guiCam.gameObject.AddComponent<clickButtonsUnpaused>();
        // Both cameras sit 10 units back on z. The pause menu's x 100 keeps each camera's buttons
        // out of the other's view.
        guiCam.transform.position = new Vector3(0, 0, -10);
        pauseCam = Add<Camera>("Camera_PAUSE");
        pauseCam.gameObject.AddComponent<clickButtonsPaused>();
        pauseCam.transform.position = new Vector3(100, 0, -10);
        pause p = Add<pause>("gui");
        p.gameObject.AddComponent<GUIManager>();
        p.pauseCam = pauseCam;
        p.guiCam = guiCam;
        return p.gameObject;
    }

    /// <summary>
    /// The "Button" tag and BoxCollider let a camera's raycast find the object. command names the
    /// action; for example "Sfx" changes SFXVolume. With onlyPaused true the button refuses clicks
    /// outside the pause.
    /// </summary>
    static GameObject Button(string path, string command, float x, float y, bool onlyPaused = true)
    {
        GameObject go = Engine.NewObject(path);
        go.tag = "Button";
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider>();
        buttonScript b = go.AddComponent<buttonScript>();
        b.teksti = go.AddComponent<TextMesh>();
        b.colors = new Color[0];
        b.command = command;
        b.disableIfNotPaused = onlyPaused;
        return go;
    }

    // Mouse button 0 down for one frame on the button's screen point as the camera sees it.
    static void Click(Camera cam, GameObject go)
    {
        // Releasing the mouse after the frame makes the next Click a new press rather than a held
        // one.
        Vector3 p = cam.WorldToScreenPoint(go.transform.position);
        Input.SetMouse(p.x, p.y, true);
        Engine.Frame();
        Input.SetMouse(p.x, p.y, false);
    }

    static void Escape()
    {
        Input.SetKey("escape", true);
        Engine.Frame();
        Input.SetKey("escape", false);
    }

    [Fact]
    public void PauseButtonPausesThePauseMenuSendsItsCommandAndEscapeResumes()
    {
        Level();
        GameObject pauseBtn = Button("gui/pauseBtn", "Pause", 0, 3, false);
        GameObject sfx = Button("gui/sfx", "Sfx", 100, 0);
        GameObject overlay = Engine.NewObject("overlay");
        Renderer shown = overlay.AddComponent<MeshRenderer>();
        overlay.AddComponent<gameOverPauseGUI>();
        // Two frames let the components finish start-up before the first click.
        Engine.Frames(2);

        // The pause button stops time, sets core.isPaused and swaps the enabled camera from GUI to
        // pause.
        Click(guiCam, pauseBtn);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(core.isPaused);
        Assert.True(pauseCam.enabled);
        Assert.False(guiCam.enabled);

        // SFXVolume starts with no key and steps to 0.2, and AudioListener.volume follows. While
        // paused, the overlay hangs under the pause camera on layer 10 and is shown.
        Click(pauseCam, sfx);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFXVolume"));
        Assert.Equal(0.2f, AudioListener.volume);
        Assert.Same(pauseCam.transform, overlay.transform.parent);
        Assert.Equal(10, overlay.layer);
        Assert.True(shown.enabled);

        // The extra frame after Escape lets the overlay react to the resume and hide.
        Escape();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(core.isPaused);
        Assert.False(shown.enabled);
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    [Fact]
    public void EachCameraPassesClicksOnlyInItsPauseStateAndPausedOnlyButtonsRefusePlay()
    {
        Level();
        GameObject ingame = Button("gui/weather", "Weather", 0, 0, false);
        GameObject menu = Button("gui/shadows", "Shadows", 100, 2, false);
        GameObject sfx = Button("gui/sfx", "Sfx", 100, -2);
        Engine.Frames(2);

        // Before any pause, the pause camera's click and a direct Click on the paused-only Sfx
        // button both change nothing.
        Click(pauseCam, menu);
        sfx.SendMessage("Click");
        Assert.False(PlayerPrefs.HasKey("Shadows"));
        Assert.False(PlayerPrefs.HasKey("SFXVolume"));

        // After Escape pauses, the GUI camera's weather click is refused, while the pause camera's
        // Shadows click is accepted.
        Escape();
        Click(guiCam, ingame);
        Assert.False(PlayerPrefs.HasKey("WeatherChanges"));
        Click(pauseCam, menu);
        Assert.Equal(1, PlayerPrefs.GetInt("Shadows"));
    }

    [Fact]
    public void PressedButtonReleasesOnRealTimeWhileTimeIsStopped()
    {
        Level();
        GameObject sfx = Button("gui/sfx", "Sfx", 100, 0);
        Engine.Frames(2);
        // Escape pauses, so these presses happen with time stopped.
        Escape();

        Click(pauseCam, sfx);
        // A press 5 frames after the last is refused and one 10 frames later is accepted, so the
        // release is counted in real time: 0.2 then 0.4.
        Engine.Frames(5);
        Click(pauseCam, sfx);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFXVolume"));
        Engine.Frames(10);
        Click(pauseCam, sfx);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("SFXVolume"));

        // A button made without a text mesh is selected at start, clicks and releases all the same.
        GameObject bare = Engine.NewObject("gui/bare");
        buttonScript b = bare.AddComponent<buttonScript>();
        b.colors = new Color[0];
        b.command = "Sfx";
        b.active = true;
        Engine.Frames(2);
        bare.SendMessage("Click");
        Engine.Frames(20);
        // 0.2 + 0.2 + 0.2 in floats is not exactly 0.6, hence the 3-digit precision.
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("SFXVolume"), 3);
        Assert.DoesNotContain(output, l => l.StartsWith("error:"));
    }

    [Fact]
    public void TitleClicksWaitForTheRunLockAndPurchaseScreenClicksForItsDelay()
    {
        // A title click is refused while Score.lukko is set, and again while the camera is
        // disabled. Only the third click sets Pakocalypse.
        Score.lukko = true;
        Purchase.isPaused = false;
        Camera title = Add<Camera>("titleCam");
        title.gameObject.AddComponent<clickButtonsTitle>();
        title.transform.position = new Vector3(0, 0, -10);
        Add<GUIManager>("menu");
        GameObject pako = Button("menu/pako", "Pakocalypse", 0, 0, false);
        Engine.Frame();
        Click(title, pako);
        Score.lukko = false;
        title.enabled = false;
        Click(title, pako);
        Assert.False(PlayerPrefs.HasKey("Pakocalypse"));
        title.enabled = true;
        Click(title, pako);
        Assert.Equal(1, PlayerPrefs.GetInt("Pakocalypse"));
        title.enabled = false;

        Camera buy = Add<Camera>("buyCam");
        buy.gameObject.AddComponent<clickButtonsPurchaseScreen>();
        buy.transform.position = new Vector3(50, 0, -10);
        GameObject weather = Button("menu/weather", "Weather", 50, 0, false);
        Engine.Run(0.3f);
        // The purchase camera refuses a click 0.3 s after it appears, and again right after
        // Purchase.isPaused clears. It accepts one 0.5 s later.
        Click(buy, weather);
        Purchase.isPaused = true;
        Engine.Run(0.5f);
        Purchase.isPaused = false;
        Click(buy, weather);
        Assert.False(PlayerPrefs.HasKey("WeatherChanges"));
        Engine.Run(0.5f);
        Click(buy, weather);
        Assert.Equal(1, PlayerPrefs.GetInt("WeatherChanges"));
    }

    [Fact]
    public void VolumeStepsMuteAtTheTopAndShadowsAndPakocalypseFlipBack()
    {
        GameObject gui = Add<GUIManager>("gui").gameObject;
        Engine.Frame();
        // At 1 the volume step wraps to 0 and sets MuteSFX. The next step gives 0.2 and deletes
        // MuteSFX.
        PlayerPrefs.SetFloat("SFXVolume", 1f);
        gui.SendMessage("Sfx");
        Assert.Equal(0f, PlayerPrefs.GetFloat("SFXVolume"));
        Assert.True(PlayerPrefs.HasKey("MuteSFX"));
        Assert.Equal(0f, AudioListener.volume);
        gui.SendMessage("Sfx");
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFXVolume"));
        Assert.False(PlayerPrefs.HasKey("MuteSFX"));

        // Shadows toggles the quality level to 1 and back to 0, saving 0. Pakocalypse flips a
        // stored 1 to 0.
        gui.SendMessage("Shadows");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        gui.SendMessage("Shadows");
        Assert.Equal(0, PlayerPrefs.GetInt("Shadows"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        PlayerPrefs.SetInt("Pakocalypse", 1);
        gui.SendMessage("Pakocalypse");
        Assert.Equal(0, PlayerPrefs.GetInt("Pakocalypse"));
    }

    [Fact]
    public void AfterGameOverEscapeDoesNotPauseAndTheOverlayGoesToTheGuiCamera()
    {
        Level();
        GameObject overlay = Engine.NewObject("overlay");
        Renderer shown = overlay.AddComponent<MeshRenderer>();
        overlay.AddComponent<gameOverPauseGUI>();
        Engine.Frames(2);
        // After game over, Escape leaves time running and does not pause.
        Score.gameOver = true;
        Escape();
        Assert.False(core.isPaused);
        Assert.Equal(1f, Time.timeScale);

        // With restart set, the overlay moves under the GUI camera on layer 9 and stays shown.
        Score.restart = true;
        core.isPaused = true;
        Engine.Frame();
        Assert.Same(guiCam.transform, overlay.transform.parent);
        Assert.Equal(9, overlay.layer);
        Assert.True(shown.enabled);
    }

    [Fact]
    public void StoppedTimeIsRestoredByQuitAndByTheNextLevelsPause()
    {
        Level();
        GameObject quit = Button("gui/quit", "Quit", 100, 0);
        // A level that starts with time stopped and core.isPaused set restores both on its first
        // frame.
        Time.timeScale = 0;
        core.isPaused = true;
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(core.isPaused);

        Escape();
        // Quit from the pause menu restores time and loads selectStage.
        Click(pauseCam, quit);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("selectStage", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PremiumAllowanceIsPaidWithThePremiumFlagAndDebugButtonsGainAndReset()
    {
        Engine.LoadSceneNow("title");
        // The allowance adds 3000, so 500 becomes 3500. The debug gain adds another 3000, giving
        // 6500.
        PlayerPrefs.SetInt("totalMoney", 500);
        PlayerPrefs.SetInt("SeldetecPremium", 1);   // this test's own call: nothing here sells premium
        Add<premiumAllowance>("bank");
        GameObject debug = Engine.NewObject("debug");
        debug.AddComponent<debugGainMoney>();
        debug.AddComponent<zero>();
        Engine.Frame();
        Assert.Equal(3500, PlayerPrefs.GetInt("totalMoney"));

        GUI.Press("THROW SUM MO!");
        Engine.Frame();
        Assert.Equal(6500, PlayerPrefs.GetInt("totalMoney"));

        // The reset deletes the money and premium keys, sets both volumes back to 1 and reloads
        // title. That reload is the second "scene: title" line.
        GUI.Press("DEBUG: RESET PREFS");
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("totalMoney"));
        Assert.False(PlayerPrefs.HasKey("SeldetecPremium"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVolume"));
        Assert.Equal(2, output.Count(l => l == "scene: title"));
    }

    [Fact]
    public void AllowanceNeedsPremiumAndIsPaidOnlyOnce()
    {
        // With no premium flag nothing is paid. With it, the first allowance pays 3000 and a
        // second one pays nothing.
        PlayerPrefs.SetInt("totalMoney", 500);
        Add<premiumAllowance>("unpaid");
        Engine.Frame();
        Assert.Equal(500, PlayerPrefs.GetInt("totalMoney"));

        PlayerPrefs.SetInt("SeldetecPremium", 1);
        Add<premiumAllowance>("first");
        Engine.Frame();
        Add<premiumAllowance>("again");
        Engine.Frame();
        Assert.Equal(3500, PlayerPrefs.GetInt("totalMoney"));
    }

    [Fact]
    public void DebugBootShowsOnlyTheSavedVehicleAndWrapsToTheFirst()
    {
        Engine.LoadSceneNow("test");
        // Index 1 leaves only car1 active and makes it the follower's target.
        PlayerPrefs.SetInt("SelectedVehicle", 1);
        follower cam = Add<follower>("mainCamRoot");
        GameObject car0 = Engine.NewObject("car0"), car1 = Engine.NewObject("car1");
        Add<debugBoot>("boot").vehicles = new[] { car0, car1 };
        Engine.Frame();
        Assert.False(car0.activeSelf);
        Assert.True(car1.activeSelf);
        Assert.Same(car1.transform, cam.target);

        // The button's label shows the current index. With two vehicles, pressing it wraps 1 to 0
        // and reloads the test scene.
        GUI.Press("Vehicle: 1");
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedVehicle"));
        Assert.Equal(2, output.Count(l => l == "scene: test"));
    }

    [Fact]
    public void DebugStatusFollowsThePurchaseAndBothSubmitButtonsReachTheBoard()
    {
        GPManager.Instance = null;
        Add<GPManager>("GPManager");
        GameObject debug = Engine.NewObject("debug");
        debug.AddComponent<debugStatus>();
        debug.AddComponent<debugSubmit>();
        debug.AddComponent<Seldetec.GpReportScoreHelper>();
        // 12.5 s reaches the board as "12500", milliseconds. After the time changes to 20 s, the
        // by-name button's label and the board show 20 and "20000".
        PlayerPrefs.SetFloat("oldtown_time", 12.5f);
        Engine.Frame();
        // The status label follows oldtownPurchased from one frame to the next.
        Assert.Contains("oldtown not purchased.", GUI.LabelsOf(debug));
        PlayerPrefs.SetInt("oldtownPurchased", 1);
        Engine.Frame();
        Assert.Contains("oldtown is purchased.", GUI.LabelsOf(debug));

        GUI.Press("SUBMIT BY ID: 12.5");
        Engine.Frame();
        Assert.Equal("12500", Board("LEADERBOARD_ID_OLDTOWN"));
        PlayerPrefs.SetFloat("oldtown_time", 20f);
        GUI.Press("SUBMIT BY NAME 20");
        Engine.Frame();
        Assert.Equal("20000", Board("LEADERBOARD_ID_OLDTOWN"));
    }

    static string Board(string id)
    {
        string best = "<none>";
        Social.LoadScores(id, scores => { if (scores.Length > 0) best = scores[0].formattedValue; });
        return best;
    }
}
