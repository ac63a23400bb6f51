using UnityEngine;

namespace Seldetec
{
/// <summary>
/// Purchases are recorded only by unlocking an achievement with the product's name.
/// </summary>
public static class Buy 
{
	
	/// <summary>
	/// ProductName must equal an achievement name known to GooglePlayManager.
	/// </summary>
	public static void Product(string ProductName) {
	  GooglePlayManager.Instance.UnlockAchievementByName(ProductName);
	}
}
}
