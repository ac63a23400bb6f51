/*
 * Drives the settings and language buttons and the credit labels through engine frames and clicks,
 * checking the text each shows and the PlayerPrefs it saves.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LocalizationTests : EngineTest
{
    /// <summary>
    /// Makes an object with a TextMesh and a T, and hands the TextMesh to the T's public teksti
    /// field by reflection.
    /// </summary>
    static T Label<T>(string path) where T : Component
    {
        GameObject go = Engine.NewObject(path);
        TextMesh text = go.AddComponent<TextMesh>();
        T component = go.AddComponent<T>();
        // GetField returns null when T has no field named teksti, so SetValue then throws; every T
        // used here must have that field.
        typeof(T).GetField("teksti").SetValue(component, text);
        return component;
    }

    static string Text(Component c) { return c.GetComponent<TextMesh>().text; }

    [Fact]
    public void ChosenLanguageIsSavedAndShown()
    {
        var language = Add<buttonLanguage>("german");
        language.kielivalinta = buttonLanguage.Kieli.german;
        language.rendi = language.gameObject.AddComponent<SpriteRenderer>();
        Engine.Frame();
        // Clicking saves 3 as Language and marks LanguageSet, and within 0.3 s the title scene is
        // loaded.
        language.SendMessage("Click");
        Engine.Run(0.3f);
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageSet"));
        Assert.Equal("title", MySceneLoader.loadedLevelName());

        // A label made after the choice already shows the German weather text.
        var weather = Label<buttonWeatherCS>("weather");
        weather.materials = new Material[0];
        Engine.Frame();
        Assert.Equal("WETTER: OFF", Text(weather));
    }

    [Fact]
    public void SettingsButtonsCycleTheirPrefs()
    {
        PlayerPrefs.SetFloat("MusicVolume", 0f);
        PlayerPrefs.SetFloat("SFXVolume", 1f);
        QualitySettings.SetQualityLevel(1, true);
        var music = Label<buttonMusicVolumeCS>("music");
        var sfx = Label<buttonSFXVolumeCS>("sfx");
        var quality = Label<buttonQualityCS>("quality");
        var weather = Label<buttonWeatherCS>("weather");
        music.materials = sfx.materials = quality.materials = weather.materials = new Material[0];
        Engine.Frame();
        Assert.Equal("MUSIC: OFF", Text(music));
        Assert.Equal("SFX: 100%", Text(sfx));
        Assert.Equal("SHADOWS: ON", Text(quality));
        Assert.Equal("WEATHER: OFF", Text(weather));

        // One click each: music goes from off to 20%, SFX from 100% to off, shadows to off with
        // Shadows 0, and weather to on with WeatherChanges 1.
        foreach (Component button in new Component[] { music, sfx, quality, weather }) button.SendMessage("Click");
        Engine.Frame();
        Assert.Equal("MUSIC: 20%", Text(music));
        Assert.Equal("SFX: OFF", Text(sfx));
        Assert.Equal("SHADOWS: OFF", Text(quality));
        Assert.Equal("WEATHER: ON", Text(weather));
        Assert.Equal(0, PlayerPrefs.GetInt("Shadows"));
        Assert.Equal(1, PlayerPrefs.GetInt("WeatherChanges"));
    }

    [Fact]
    public void CreditLabelsShowTheClampedBalance()
    {
        PlayerPrefs.SetInt("Language", 6);
        // A balance above 999999999 is cut down to it in the pref and on both credit labels, while
        // the bank label shows an unclamped figure.
        PlayerPrefs.SetInt("totalMoney", 1000000005);
        PlayerPrefs.SetInt("MoneyCounter", 5);
        Add<DataManager>("GameManager");
        var credits = Label<currentCredits>("credits");
        var creditsCS = Label<CurrentCreditsCS>("creditsCS");
        var bank = Label<BankAnim>("bank");
        var unlocks = Label<UnlockCount>("unlocks");
        Engine.Frames(2);
        Assert.Equal(999999999, PlayerPrefs.GetInt("totalMoney"));
        Assert.Equal("KREDIITIT NYT: 999999999", Text(credits));
        Assert.Equal("KREDIITIT NYT: 999999999", Text(creditsCS));
        Assert.Equal("KREDIITIT NYT: 1000000004", Text(bank));
        Assert.Equal("AVATTU: 0/54", Text(unlocks));
    }
}
