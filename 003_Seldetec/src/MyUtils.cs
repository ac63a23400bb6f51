using UnityEngine;

public static class MyUtils
{
    /// <summary>
    /// Seconds as "mm:ss.hh", the game's time format: 75.34 gives "01:15.34".
    /// </summary>
    public static string floatToTimecodeString(float seconds)
    {
        int hundredths = (int)Mathf.Round(seconds * 100);
        int mins = hundredths / 6000;
        int secs = (hundredths / 100) % 60;
        return mins.ToString("00") + ":" + secs.ToString("00") + "." + (hundredths % 100).ToString("00");
    }

    /// <summary>
    /// Meters as whole meters below a kilometer, else kilometers with two decimals: "850 M",
    /// "12.35 KM".
    /// </summary>
    public static string formattedDistance(float meters)
    {
        if (meters < 1000f)
            return Mathf.Round(meters) + " M";
        return (meters / 1000f).ToString("F2") + " KM";
    }
}
