/// <summary>
/// Cones the player has knocked over, counted by coneheadCollision.
/// </summary>
public static class achieveConehead
{
public static int kaadetut = 0;
}
