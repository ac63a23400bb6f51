/*
 * Keeps one car's saved state: its unlock flag and locked-screen text, a lifetime odometer, and
 * per-round bests and running totals that UpdateData folds in after each round. Specs renders
 * these as a stats block, or only the locked text while the car stays locked.
 */
using UnityEngine;

[System.Serializable]
public class CarData
{
	public int index;
	public int games;
	public string myName;
  
  public int odometer;  // total lifetime mileage
  

  public float timeRecord;
  public int crashRecord;
  public float distanceRecord;
  public int itemsPicked;
  public int specialsFound;
  public float totalTime;
  public int totalCrashCount;
	
	// need when buying cars
	public bool unlocked;
	public string unlockDescription = "LOCKED\n";
	
	
	public CarData(int idx, string nam, bool unlockStatus, string desc) {   // contructor
		index = idx;
		myName = nam;
		unlocked = unlockStatus;
		// Replaces the field's default text: desc X yields LOCKED, an empty line, then X.
		unlockDescription = "LOCKED\n\n" + desc;
	}
  
  public void UnlockMe()
  {
    // The guard means the PlayerPrefs write happens only on this car's first unlock.
    if (!unlocked)
    {
      PlayerPrefs.SetString("UnlockedSomething", myName);
      unlocked = true;
    }
  }
  public void AccumulateMileageBy(int meters)
  {
    odometer += meters;
  }
  
  public void UpdateData(float time, int crashes, float dist, int itemsPickedThisRound, bool special)
  {
    // The records keep the largest value seen. timeRecord 40 with time 55 becomes 55, and
    // totalTime grows by 55 either way.
    if (time > timeRecord)
      timeRecord = time;
    if (crashes > crashRecord)
      crashRecord = crashes;
    if (dist > distanceRecord)
      distanceRecord = dist;
    if (special)
      specialsFound++;
    
    itemsPicked += itemsPickedThisRound;
    totalTime += time;
    totalCrashCount += crashes;
    games++;
  }

  public string Specs()
  {
    if (unlocked)
      return "GAMES PLAYED: " + games + "\nTIME RECORD: " + MyUtils.floatToTimecodeString(timeRecord)
        + "\nTOTAL TIME: " + MyUtils.floatToTimecodeString(totalTime)
        + "\nCRASH RECORD: " + crashRecord + "\nTOTAL CRASHES CAUSED: " + totalCrashCount
        + "\nDISTANCE RECORD: " + MyUtils.formattedDistance(distanceRecord)
        + "\nTOTAL DISTANCE DRIVEN: " + MyUtils.formattedDistance((float)odometer);
    else
      return unlockDescription;
  }
  
}
