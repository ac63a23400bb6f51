using UnityEngine;

namespace Seldetec
{
public class syncScore : MonoBehaviour 
{
	/// <summary>
	/// Set per instance in the Inspector. It uses the "_time" key form, not the bare scene name.
	/// </summary>
	public string leaderboardName = "mall_time";	// corresponds to os scene name
	
	// Use this for initialization
	void Start () 
	{
	  // Runs once when the object starts, so the check happens only on scene load.
	  GPManager.Instance.LoadRank(leaderboardName);

	}
	private void Tsekkaa(string boardname) 
	  {
	  }
}
}
