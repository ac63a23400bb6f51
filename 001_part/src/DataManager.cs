using UnityEngine;

/// <summary>
/// Persistent singleton that keeps the save data in prefs "MySaves", the string GPManager uploads
/// and downloads: one CarData per product, the best times and the bank. Each call reads the
/// string afresh, so a save downloaded from the cloud is what the next change builds on.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager Instance;

    // The product names, as the "<name>Purchased" keys spell them.
    static string[] products = {"MUSCLE", "HEARSE", "GROOVEBUS", "RICKSHAW", "VAN", "WAGON", "RV", "SEDAN", "RALLY", "PICKUP",
        "DUMMY", "TRUCK", "BUS", "TROLLEY", "CLASSIC", "PLANE", "BULLDOZER", "MONSTER", "POLICE", "RGBE", "TURBO_D",
        "suburbia", "cemetery", "highway", "square", "oldtown", "desert", "arena", "airport", "SUPER", "beach",
        "ICE CLEANER", "hockey", "SCRAP", "finland", "HEAVY VAN", "trailerpark", "COUPE", "BIG RIG", "MEGA", "SUV",
        "launchsite", "moon", "rallycross", "lakeside", "forest", "AFTERMATH", "BUBBLE", "ATV", "CROSSBIKE",
        "STREETBIKE", "WRECK", "DUNE", "TRIKE"};

    void Awake()
    {
        // Keeps the first instance across scene loads; a later copy removes itself.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Stored at once, so what is already purchased starts unlocked and later unlocks are new.
        Store(Load());
    }

    /// <summary>
    /// The stored save, with a CarData added for each product it lacks; a new one starts unlocked
    /// only if the product is already purchased.
    /// </summary>
    SaveData Load()
    {
        SaveData data = PlayerPrefsSerializer.Load<SaveData>("MySaves");
        if (data == null)
            data = new SaveData();
        for (int i = 0; i < products.Length; i++)
            Car(data, products[i]);
        return data;
    }

    CarData Car(SaveData data, string name)
    {
        if (!data.cars.ContainsKey(name))
            data.cars[name] = new CarData(data.cars.Count, name, PlayerPrefs.GetInt(name + "Purchased") > 0, "BUY IT WITH CREDITS");
        return data.cars[name];
    }

    // Written to disk at once, as the game saves its prefs after each change of progress.
    void Store(SaveData data)
    {
        PlayerPrefsSerializer.Save("MySaves", data);
        PlayerPrefs.Save();
    }

    public void Save()
    {
        Store(Load());
    }

    /// <summary>
    /// Called after "totalMoney" changes.
    /// </summary>
    public void UpdateBank()
    {
        SaveData data = Load();
        data.bank = PlayerPrefs.GetInt("totalMoney");
        Store(data);
    }

    public void SetHighscore(string level, float time)
    {
        SaveData data = Load();
        data.highscores[level] = time;
        Store(data);
    }

    /// <summary>
    /// Called once the purchase is paid; records the unlock in the save.
    /// </summary>
    public void Unlock(string car)
    {
        SaveData data = Load();
        Car(data, car).UnlockMe();
        Store(data);
    }

    public int unlockedCount()
    {
        int count = 0;
        foreach (CarData car in Load().cars.Values)
        {
            if (car.unlocked)
                count++;
        }
        return count;
    }

    public int productCount()
    {
        return Load().cars.Count;
    }
}
