using System.Collections.Generic;

/// <summary>
/// Everything DataManager stores in prefs "MySaves": one CarData per product by its name, the best
/// time per level and the bank.
/// </summary>
[System.Serializable]
public class SaveData
{
    public Dictionary<string, CarData> cars = new Dictionary<string, CarData>();
    public Dictionary<string, float> highscores = new Dictionary<string, float>();
    public int bank;
}
