/*
 * Shows a level-specific headline on a TextMesh when the scene starts. It first fills every level
 * array with one headline, then picks the array that matches the loaded level name. An unknown
 * level falls back to the mall headline. If usePlayerName is set, it shows the stored RecordName
 * plus a fixed headline instead. It also raises one of four level flags. A positive Pakocalypse
 * preference replaces the text and removes this component.
 */
using System;
using UnityEngine;

[Serializable]
public class newsText : MonoBehaviour
{
    private float delay = 6F;
    private int linenumber = 0;
    public TextMesh teksti;
    public bool usePlayerName;
    public string[] news;
    public string[] mall;
    public string[] suburbia;
    public string[] cemetery;
    public string[] highway;
    public string[] square;
    public string[] oldtown;
    public string[] desert;
    public string[] arena;
    public string[] airport;
    public string[] beach;
    public string[] hockey;
    public string[] finland;
    public string[] trailerpark;
    public string[] launchsite;
    public string[] moon;
    public string[] rallycross;
    public string[] lakeside;
    public string[] forest;

    int scorecheck;

    public bool isDesert;
    bool isAirport;
    bool isFinland;
    bool isMoon;
    // Use this for initialization
    public virtual void Start()
    {
        teksti = this.gameObject.GetComponent<TextMesh>();
        // The arrays must be filled before the level match below, because the match copies the
        // array reference. Doing it afterwards would leave news pointing at the old inspector
        // arrays.
        WriteNews();
        if (usePlayerName)
        {
            if (MySceneLoader.loadedLevelName() == "mall") teksti.text = PlayerPrefs.GetString("RecordName") + " CAUSES HAVOC AT NEARBY MALL!";
            else teksti.text = PlayerPrefs.GetString("RecordName") + " CAUSES HAVOC AT NEARBY MALL!";
        }
        else
        {
            // For example, the level "beach" selects the beach array, so the text becomes its
            // single headline.
            if (MySceneLoader.loadedLevelName() == "mall") news = mall;
            else if (MySceneLoader.loadedLevelName() == "suburbia") news = suburbia;
            else if (MySceneLoader.loadedLevelName() == "cemetery") news = cemetery;
            else if (MySceneLoader.loadedLevelName() == "highway") news = highway;
            else if (MySceneLoader.loadedLevelName() == "square") news = square;
            else if (MySceneLoader.loadedLevelName() == "oldtown") news = oldtown;
            else if (MySceneLoader.loadedLevelName() == "desert") news = desert;
            else if (MySceneLoader.loadedLevelName() == "arena") news = arena;
            else if (MySceneLoader.loadedLevelName() == "airport") news = airport;
            else if (MySceneLoader.loadedLevelName() == "beach") news = beach;
            else if (MySceneLoader.loadedLevelName() == "hockey") news = hockey;
            else if (MySceneLoader.loadedLevelName() == "finland") news = finland;
            else if (MySceneLoader.loadedLevelName() == "trailerpark") news = trailerpark;
            else if (MySceneLoader.loadedLevelName() == "launchsite") news = launchsite;
            else if (MySceneLoader.loadedLevelName() == "moon") news = moon;
            else if (MySceneLoader.loadedLevelName() == "rallycross") news = rallycross;
            else if (MySceneLoader.loadedLevelName() == "lakeside") news = lakeside;
            else if (MySceneLoader.loadedLevelName() == "forest") news = forest;
            else news = mall;
        }

        // Only one flag is set for the matching level. Other levels clear all four flags.
        if (MySceneLoader.loadedLevelName() == "airport") isAirport = true;
        else if (MySceneLoader.loadedLevelName() == "desert") isDesert = true;
        else if (MySceneLoader.loadedLevelName() == "finland") isFinland = true;
        else if (MySceneLoader.loadedLevelName() == "moon") isMoon = true;
        else
        {
            isAirport = false;
            isDesert = false;
            isFinland = false;
            isMoon = false;
        }

        linenumber = 0;
        // Index 0 always exists here, because every array built by WriteNews holds exactly one
        // entry.
        if (!usePlayerName) teksti.text = news[linenumber];
        if (PlayerPrefs.GetInt("Pakocalypse") > 0)
        {
            teksti.text = "THE END IS NIGH!";
            // Only this component is destroyed, so the replacement text stays on screen.
            Destroy(this);
        }
    }

    /// <summary>
    /// Replaces each level array with a new one-element array, discarding any contents set in the
    /// inspector.
    /// </summary>
    public virtual void WriteNews()
    {
        mall = new string[1];
        mall[0] = "UNIDENTIFIED VEHICLE CAUSES HAVOC AT NEARBY MALL!";

        suburbia = new string[1];
        suburbia[0] = "MUSCLE CAR FLEES POLICE AT SUBURBAN NEIGHBORHOODS!";

        cemetery = new string[1];
        cemetery[0] = "CHAOS AT THE GRAVEYARD! DEAD ARE ALIVE!";

        highway = new string[1];
        highway[0] = "HIGHWAY PANIC! KLEINBUS CAUSES CHAOS!";

        square = new string[1];
        square[0] = "RICKSHAW MOPED FACES OFF TANKS AT THE SQUARE!";

        oldtown = new string[1];
        oldtown[0] = "CHASE IN OLD TOWN, STAYING INDOORS RECOMMENDED!";

        desert = new string[1];
        desert[0] = "UNIDENTIFIED CAR INTERRUPTS DESERT RALLY!";

        arena = new string[1];
        arena[0] = "ROAD WARRIOR TRIES TO SURVIVE ARENA!";

        airport = new string[1];
        airport[0] = "SUSPICIOUS WALKER SPOTTED ON AIRPORT";

        beach = new string[1];
        beach[0] = "SUPER CAR CAUSES HAVOC AT THE BEACH BOULEVARD!";

        hockey = new string[1];
        hockey[0] = "UNAUTHORIZED PERSON BREAKS INTO HOCKEY RINK!";

        finland = new string[1];
        finland[0] = "POLIISI AJAA TAKAA HOLTITONTA AUTOILIJAA!";

        trailerpark = new string[1];
        trailerpark[0] = "CRAZY VAN VAUSES HAVOC AT TRAILER PARK!";

        launchsite = new string[1];
        launchsite[0] = "INTRUDER SPOTTED AT SHUTTLE LAUNCH STATION!";

        moon = new string[1];
        moon[0] = "WE ARE ON THE MOON";

        rallycross = new string[1];
        rallycross[0] = "THE RACE IS ON!";

        lakeside = new string[1];
        lakeside[0] = "FUGITIVE SPOTTED TAKING PART IN A ROAD RACE";

        forest = new string[1];
        forest[0] = "ILLEGAL RACING COMPETITION IN THE WOODS EXPOSED";

    }
}
