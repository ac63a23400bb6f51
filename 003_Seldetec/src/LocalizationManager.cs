using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// The game's texts, loaded on first use from Resources/Localization.tsv beside the game assembly:
/// a header line, then one line a key with its text in each language, tab separated. data holds
/// one row a language, in buttonLanguage.Kieli order, from key to text.
/// </summary>
public class LocalizationManager
{
    static LocalizationManager instance;

    public List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();

    public static LocalizationManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalizationManager();
            }
            return instance;
        }
    }

    LocalizationManager()
    {
        // CodeBase, not Location: a shadow-copied assembly (as test runners load it) has its
        // Location in a cache folder without the Resources.
        string folder = Path.GetDirectoryName(new Uri(typeof(LocalizationManager).Assembly.CodeBase).LocalPath);
        string[] lines = File.ReadAllLines(Path.Combine(Path.Combine(folder, "Resources"), "Localization.tsv"));

        // The first column is the key; each further column is one language.
        for (int l = 1; l < lines[0].Split('\t').Length; l++)
        {
            data.Add(new Dictionary<string, object>());
        }
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split('\t');
            for (int l = 0; l < data.Count; l++)
            {
                data[l][cells[0]] = cells[l + 1];
            }
        }
    }
}
