using UnityEngine;

namespace Seldetec
{
/// <summary>
/// Purchases are recorded only by unlocking an achievement with the product's name.
/// </summary>
public static class Buy 
{
	
	/// <summary>
	/// ProductName must equal an achievement name known to Strings.GetAchievementID.
	/// </summary>
	public static void Product(string ProductName) {
	  GPManager.Instance.ReportAchievementProgress(Strings.GetAchievementID(ProductName), 100);
	}
}
}
