/// <summary>
/// How many civilians are alive in the level; spawnerCivilian stops at its cap.
/// </summary>
public static class Civilian
{
public static int count;

public static void Calculate(int delta){
	count = count + delta;
}

}
