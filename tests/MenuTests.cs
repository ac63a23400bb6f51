/*
 * Drives the stage-select and garage menu components through the test engine's frame loop. It
 * checks what they write to PlayerPrefs, text meshes, renderers, active flags and the loaded
 * scene. StageSelect, Arrow, Tape and Car build the fixtures. Each test sets its PlayerPrefs
 * before the first Engine.Frame, because the components read ownership, best times and stored
 * selections when they start. Presses go in through SendMessage, and Engine.Run gives timed
 * transitions time to finish before the asserts. The static flags Score.lukko and
 * Purchase.isPaused are reset wherever clicks must pass, since a value left set blocks them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Stage select (menuButton, menuAnim, menuttaja, buttonStartNew, buttonStartContinue) and the garage
// (chooseCar2, carMetadata, IndexTag, buttonColorize, setCarTexture).
[Collection("Engine")]
public class MenuTests : EngineTest
{
    // The stage selector with three stages, its start button and the purchase screen.
    static menuttaja StageSelect(out buttonStartNew start)
    {
        Score.lukko = false;
        Purchase.isPaused = false;
        // The selector starts on "mall", the first entry of levelnames. From there Backward wraps
        // to desert, and Forward goes to oldtown, then desert.
        Score.currentStage = "mall";
        // The purchase camera, purchase and GPManager objects give a click on a locked stage a
        // purchase screen to open, and give the score helpers a manager to reach.
        Add<Camera>("Camera_PURCHASE");
        Add<purchaseInit>("purchase");
        Add<GPManager>("GPManager");
        start = Add<buttonStartNew>("start");
        start.gameObject.AddComponent<TextMesh>();
        start.gameObject.AddComponent<Seldetec.GpReportScoreHelper2>();
        menuttaja stage = Add<menuttaja>("stage");
        stage.gameObject.AddComponent<Seldetec.syncScore>();
        stage.rendi = Add<MeshRenderer>("tape");
        stage.lbRendi = Add<MeshRenderer>("lbIcon");
        stage.startButton = start.gameObject;
        stage.lbButton = Add<viewLeaderboard>("lb").gameObject;
        // One array serves both texture fields. It holds one entry per stage, index-matched to
        // levelnames and levelprices.
        stage.vhsColors = stage.lbIcons = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
        stage.levelnames = new[] { "mall", "oldtown", "desert" };
        // mall costs nothing. The tests expect oldtown's 24999 as CurrentPrice while it is locked,
        // and desert's 49999 on the price tag.
        stage.levelprices = new[] { 0, 24999, 49999 };
        stage.levelname = Add<TextMesh>("name");
        stage.highscore = Add<TextMesh>("best");
        stage.rank = Add<TextMesh>("rank");
        return stage;
    }

    /// <summary>
    /// With forward true the arrow steps its target Forward, with false Backward. The target may be
    /// a menuAnim, which passes the step on to its selectStage, or a garage directly.
    /// </summary>
    static menuButton Arrow(string name, GameObject target, bool forward)
    {
        menuButton arrow = Add<menuButton>(name);
        arrow.gameObject.AddComponent<TextMesh>();
        arrow.target = target;
        arrow.forwardButton = forward;
        return arrow;
    }

    [Fact]
    public void StageSelectStepsToAnOwnedStageAndStartsIt()
    {
        // RecordName must exist before a best time is shown, and desertPurchased makes desert
        // owned. The stored 61.5 s is 1 min 1.5 s.
        PlayerPrefs.SetString("RecordName", "Tester");
        PlayerPrefs.SetInt("desertPurchased", 1);
        PlayerPrefs.SetFloat("desert_time", 61.5f);
        buttonStartNew start;
        menuttaja stage = StageSelect(out start);
        menuAnim menu = Add<menuAnim>("menu");
        // Top sits at y 5, middle at the origin and bottom at y -5. After the step has run, the
        // menu is expected back at the middle.
        menu.targetTop = Engine.NewObject("top").transform;
        menu.targetTop.position = new Vector3(0, 5, 0);
        menu.targetMiddle = Engine.NewObject("middle").transform;
        menu.targetBottom = Engine.NewObject("bottom").transform;
        menu.targetBottom.position = new Vector3(0, -5, 0);
        menu.selectStage = stage.gameObject;
        menuButton prev = Arrow("prev", menu.gameObject, false);
        priceTag price = Add<priceTag>("price");
        price.teksti = price.gameObject.AddComponent<TextMesh>();
        // One frame lets every component run its start-up reads before the first press.
        Engine.Frame();

        // Going back from the first stage, mall, wraps to the last, desert.
        prev.SendMessage("Click");
        Engine.Run(1);
        Assert.Equal("DESERT", stage.levelname.text);
        Assert.Equal("49999", price.teksti.text);
        // 61.5 s formatted as mm:ss.hh gives "01:01.50". The same text is also stored under
        // desert_niceTime.
        Assert.Equal("HIGHSCORE: 01:01.50", stage.highscore.text);
        Assert.Equal("01:01.50", PlayerPrefs.GetString("desert_niceTime"));
        Assert.Equal(Vector3.zero, menu.transform.position);
        Assert.Equal("NEW GAME", start.teksti.text);

        // Starting an owned stage records it as both Levelname and CurrentSelection, sets
        // Score.lukko, and loads selectCar within the 1.2 s run.
        start.SendMessage("Click");
        Engine.Run(1.2f);
        Assert.Equal("desert", PlayerPrefs.GetString("Levelname"));
        Assert.Equal("desert", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal("selectCar", MySceneLoader.loadedLevelName());
        Assert.True(Score.lukko);
    }

    // A stage's tape: its second material turns red while the stage is locked.
    static Renderer Tape(string level)
    {
        // replacementNum 1 is the index in the renderer's materials that becomes replacementCol,
        // named "red", while the tape's level is locked.
        vhsMatskunKorvaaja tape = Add<vhsMatskunKorvaaja>(level + "Tape");
        tape.level = level;
        tape.originals = new[] { new Material(), new Material() };
        tape.replacementCol = new Material { name = "red" };
        tape.replacementNum = 1;
        return tape.gameObject.AddComponent<MeshRenderer>();
    }

    [Fact]
    public void LockedStageShowsItsLockAndOpensThePurchaseScreenUntilBought()
    {
        buttonStartNew start;
        menuttaja stage = StageSelect(out start);
        GameObject lockSign = Engine.NewObject("lockSign");
        GameObject info = Engine.NewObject("info");
        hideLockedContent hide = Add<hideLockedContent>("hide");
        hide.naytettava = lockSign;
        hide.piilotettava = info;
        // Only desert is bought, so oldtown stays locked and mall is free at price 0.
        PlayerPrefs.SetInt("desertPurchased", 1);
        Renderer oldtownTape = Tape("oldtown"), desertTape = Tape("desert");
        Engine.Frame();
        Assert.NotEqual("red", desertTape.materials[1].name);
        // Forward lands on oldtown, which is locked. The lock sign shows, the info hides,
        // oldtown's tape turns red, and the start text becomes a single space.
        stage.SendMessage("Forward");
        Engine.Frame();
        Assert.True(lockSign.activeSelf);
        Assert.False(info.activeSelf);
        Assert.Equal("red", oldtownTape.materials[1].name);
        Assert.Equal(" ", start.teksti.text);

        // On a locked stage a click opens the purchase screen instead of a scene. It pauses
        // Purchase, enables the purchase camera and stores the stage and its price, and the loaded
        // level name stays empty.
        start.SendMessage("Click");
        Engine.Run(1.2f);
        Assert.True(Purchase.isPaused);
        Assert.True(Purchase.purchaseCamera.GetComponent<Camera>().enabled);
        Assert.Equal("oldtown", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal(24999, PlayerPrefs.GetInt("CurrentPrice"));
        Assert.Equal("", MySceneLoader.loadedLevelName());

        // Setting the pref is enough: on the next frame the lock goes away and the start text
        // becomes NEW GAME, with no click.
        PlayerPrefs.SetInt("oldtownPurchased", 1);
        Engine.Frame();
        Assert.False(lockSign.activeSelf);
        Assert.Equal("NEW GAME", start.teksti.text);
    }

    [Fact]
    public void MoonStartSkipsTheCarScreen()
    {
        PlayerPrefs.SetInt("moonPurchased", 1);
        buttonStartNew start;
        StageSelect(out start);
        Engine.Frame();
        // moon is not in levelnames. It is set after the first frame so that only the start click
        // reads it, and the test expects that click to load "loading" without passing through
        // selectCar.
        Score.currentStage = "moon";
        start.SendMessage("Click");
        Engine.Run(1.2f);
        Assert.Equal("loading", MySceneLoader.loadedLevelName());
    }

    [Fact]
    public void BestTimeShowsMinutesSecondsAndHundredthsOnlyWithARecordName()
    {
        // 0.05 s formats as 00:00.05. 671.2 s is 11 min (660 s) plus 11.2 s, so it reads 11:11.20.
        PlayerPrefs.SetFloat("oldtown_time", 0.05f);
        PlayerPrefs.SetFloat("desert_time", 671.2f);
        buttonStartNew start;
        menuttaja stage = StageSelect(out start);
        Engine.Frame();
        // mall has no stored time, so GetFloat returns its default 0, and with no RecordName the
        // highscore text stays empty.
        Assert.Equal(0f, PlayerPrefs.GetFloat("mall_time"));
        Assert.Equal("", stage.highscore.text);

        // Once RecordName exists, each Forward rewrites the highscore text at once, without
        // waiting for a frame.
        PlayerPrefs.SetString("RecordName", "Tester");
        stage.SendMessage("Forward");
        Assert.Equal("HIGHSCORE: 00:00.05", stage.highscore.text);
        stage.SendMessage("Forward");
        Assert.Equal("HIGHSCORE: 11:11.20", stage.highscore.text);
    }

    [Fact]
    public void CarStartButtonLocksForAnUnownedCarAndStartsAnOwnedOne()
    {
        Score.lukko = false;
        // No WAGONPurchased key is set, so the selected car starts unowned.
        PlayerPrefs.SetString("CurrentSelection", "WAGON");
        GameObject stripe = Engine.NewObject("stripe");
        buttonStartContinue go = Add<buttonStartContinue>("go");
        go.gameObject.AddComponent<TextMesh>();
        go.uusiRedstripe = stripe;
        go.colli = go.gameObject.AddComponent<BoxCollider>();
        go.lappurendi = Add<MeshRenderer>("panel");
        go.harmaamatsku = new Material();
        go.redstripematsku = new Material();
        go.colliyla = Add<BoxCollider>("buy");
        go.lappurendiyla = go.colliyla.gameObject.AddComponent<MeshRenderer>();
        go.tekstiyla = go.colliyla.gameObject.AddComponent<TextMesh>();
        // An unowned car shows LOCKED, turns off the start collider and turns on the buy collider,
        // and shows the red stripe.
        Engine.Frame();
        Assert.Equal("LOCKED", go.teksti.text);
        Assert.False(go.colli.enabled);
        Assert.True(go.colliyla.enabled);
        Assert.True(stripe.activeSelf);

        // Owning the car flips all of that on the next frame, and the start click then loads
        // "loading" with Levelname "mall".
        PlayerPrefs.SetInt("WAGONPurchased", 1);
        Engine.Frame();
        Assert.Equal("NEW GAME", go.teksti.text);
        Assert.True(go.colli.enabled);
        Assert.False(stripe.activeSelf);
        go.SendMessage("Click");
        Engine.Run(1.2f);
        Assert.Equal("mall", PlayerPrefs.GetString("Levelname"));
        Assert.Equal("loading", MySceneLoader.loadedLevelName());
    }

    /// <summary>
    /// free marks a car as owned without a purchase pref, and specialUnlock shows up as
    /// CurrentSpecial 1 when that car is selected.
    /// </summary>
    static GameObject Car(string name, int price, bool free = false, bool special = false)
    {
        carMetadata meta = Add<carMetadata>(name);
        meta.carName = name;
        meta.carPrice = price;
        meta.free = free;
        meta.specialUnlock = special;
        return meta.gameObject;
    }

    [Fact]
    public void GarageStepsThroughTheCarsAndPaintsTheShownOne()
    {
        GameObject van = Car("VAN", 0, free: true), wagon = Car("WAGON", 24999), rv = Car("RV", 0, special: true);
        // The body is reached through paint.maalattavakohde, so the click's texture lands on this
        // renderer.
        MeshRenderer body = Add<MeshRenderer>("VAN/kori");
        chooseCar2 garage = Add<chooseCar2>("garage");
        garage.autot = new[] { van, wagon, rv };
        IndexTag index = Add<IndexTag>("index");
        index.myText = index.gameObject.AddComponent<TextMesh>();
        buttonColorize paint = Add<buttonColorize>("paint");
        paint.carType = "VAN";
        paint.maalit = new[] { new Texture2D(), new Texture2D() };
        paint.maalattavakohde = new[] { body.gameObject };
        Engine.Frame();
        Assert.Equal("VAN", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal("1/32", index.myText.text);
        // The saved paint for VAN starts at 0. A click steps it to 1, applies maalit[1] within two
        // frames and saves 1 under the car type key "VAN".
        paint.SendMessage("Click");
        Engine.Frames(2);
        Assert.Same(paint.maalit[1], body.material.mainTexture);
        Assert.Equal(1, PlayerPrefs.GetInt("VAN"));

        // Forward from VAN selects WAGON: it stores index 1 as PlayerCar and the price 24999, and
        // leaves only WAGON active.
        garage.SendMessage("Forward");
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerCar"));
        Assert.Equal("WAGON", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal(24999, PlayerPrefs.GetInt("CurrentPrice"));
        Assert.Equal("2/32", index.myText.text);
        Assert.True(wagon.activeSelf);
        Assert.False(van.activeSelf);
        // Two steps back from WAGON go 1 to 0, then wrap to 2, the RV, whose special flag is
        // stored as CurrentSpecial.
        garage.SendMessage("Backward");
        garage.SendMessage("Backward");
        Engine.Frame();
        Assert.Equal("RV", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentSpecial"));
        Assert.Equal("3/32", index.myText.text);

        SceneManager.LoadScene("mall");
        Engine.Frame();
        setCarTexture car = Add<setCarTexture>("car");
        // In a level scene setCarTexture applies the saved paint, 1 here, so automaalit[1] is
        // expected. With maalattavakohde empty, the body is reached through the car/kori child.
        car.carType = "van";
        car.maalattavakohde = new GameObject[0];
        car.automaalit = new Texture[] { new Texture2D(), new Texture2D() };
        MeshRenderer carBody = Add<MeshRenderer>("car/kori");
        Engine.Frame();
        Assert.Same(car.automaalit[1], carBody.material.mainTexture);
    }

    [Fact]
    public void MenuArrowRefusesClicksWhileLockedPausedOrTooSoon()
    {
        chooseCar2 garage = Add<chooseCar2>("garage");
        garage.autot = new[] { Car("VAN", 0, free: true), Car("WAGON", 24999) };
        menuButton next = Arrow("next", garage.gameObject, true);
        Engine.Frame();
        // A click is refused while Purchase.isPaused is set, and again while Score.lukko is set,
        // so the selection stays at 0.
        Purchase.isPaused = true;
        next.SendMessage("Click");
        Engine.Run(0.5f);
        Purchase.isPaused = false;
        Score.lukko = true;
        next.SendMessage("Click");
        Engine.Run(0.5f);
        Assert.Equal(0, garage.selected);

        Score.lukko = false;
        // The two clicks are 0.2 s apart. With two cars a second accepted step would wrap back to
        // 0, so a final 1 shows that only the first counted.
        next.SendMessage("Click");
        Engine.Run(0.2f);
        next.SendMessage("Click");
        Engine.Run(0.5f);
        Assert.Equal(1, garage.selected);
    }

    [Fact]
    public void GarageKeepsTheStoredCarOnlyWhenOwnedAndListedForTheLevel()
    {
        // On a rallycross level the stored PlayerCar 1 falls back to the rally car while BUS is
        // not bought, and is kept once BUS is owned.
        PlayerPrefs.SetString("Levelname", "rallycross");
        PlayerPrefs.SetInt("PlayerCar", 1);
        chooseCar2 garage = Add<chooseCar2>("garage");
        garage.rally = new[] { Car("RALLY", 0, free: true) };
        garage.apo = new[] { Car("BUS", 30000) };
        garage.autot = new[] { Car("VAN", 0) };
        Engine.Frame();
        Assert.Equal("RALLY", PlayerPrefs.GetString("CurrentSelection"));

        PlayerPrefs.SetInt("BUSPurchased", 1);
        // Object.Destroy takes effect at the end of the frame, so a frame passes before the second
        // garage is added.
        Object.Destroy(garage.gameObject);
        Engine.Frame();
        // PlayerCar is set again so the second garage reads 1, whatever the first one wrote.
        PlayerPrefs.SetInt("PlayerCar", 1);
        garage = Add<chooseCar2>("garage2");
        garage.rally = new[] { Car("RALLY2", 0, free: true) };
        garage.apo = new[] { Car("BUS", 30000) };
        Engine.Frame();
        Assert.Equal("BUS", PlayerPrefs.GetString("CurrentSelection"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerCar"));
    }

    [Fact]
    public void PaintButtonRestoresTheSavedPaintWrapsAndIgnoresQuickRepeats()
    {
        // The saved paint 1 is applied at start. Of the two clicks two frames apart, only the
        // first counts, wrapping 1 to 0 with two paints; had both counted, the paint would be back
        // at 1.
        PlayerPrefs.SetInt("VAN", 1);
        MeshRenderer body = Add<MeshRenderer>("kori");
        buttonColorize paint = Add<buttonColorize>("paint");
        paint.carType = "VAN";
        paint.maalit = new[] { new Texture2D(), new Texture2D() };
        paint.maalattavakohde = new[] { body.gameObject };
        Engine.Frame();
        Assert.Same(paint.maalit[1], body.material.mainTexture);

        paint.SendMessage("Click");
        Engine.Frames(2);
        paint.SendMessage("Click");
        Engine.Frames(2);
        Assert.Same(paint.maalit[0], body.material.mainTexture);
        Assert.Equal(0, PlayerPrefs.GetInt("VAN"));
    }
}
