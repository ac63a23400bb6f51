using UnityEngine;

/// <summary>
/// Kept across scenes: Loader instantiates it once, and in every later scene runs Start again,
/// which begins a new run. Holds the run's player and whether the run is over.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public Transform player;
    public bool gameOver;
    public int carCrashes;

    void Awake()
    {
        // Only the first one is kept; a second copy removes itself.
        if (Instance == null)
            Instance = this;
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// A new run. The player is not cleared, since playerSpawn marks it in Awake, before this runs
    /// in the first scene; a player from an earlier scene is gone and reads as null.
    /// </summary>
    public void Start()
    {
        gameOver = false;
        carCrashes = 0;
    }

    public void MarkPlayer(Transform pelaaja)
    {
        player = pelaaja;
    }

    public void GameOver()
    {
        gameOver = true;
    }

    /// <summary>
    /// Counts the police cars wrecked in this run.
    /// </summary>
    public void CarCrash()
    {
        carCrashes++;
    }
}
