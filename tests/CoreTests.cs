/*
 * Checks Score.Lap against saved achievements: lap 1 sets FullLap but not TrackMaster, and lap 4
 * then sets TrackMaster.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CoreTests : EngineTest
{
    [Fact]
    public void LapsGrantFullLapThenTrackMasterPastFour()
    {
        Score.lapCount = 0;
        Score.Lap(1);
        Assert.Equal(1, PlayerPrefs.GetInt("FullLap"));
        Assert.False(PlayerPrefs.HasKey("TrackMaster"));
        Score.Lap(4);
        Assert.Equal(1, PlayerPrefs.GetInt("TrackMaster"));
    }
}
