/// <summary>
/// How many zombies are alive in the level; spawnerZombie stops at its cap.
/// </summary>
public static class Zombie
{
public static int count;

public static void Calculate(int delta){
	count = count + delta;
}

}
