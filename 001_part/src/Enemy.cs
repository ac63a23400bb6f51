/// <summary>
/// How many enemy cars are alive in the level: each one adds 1 when it starts and takes 1 away
/// when it is wrecked or removed. The spawners stop at their cap. core.Awake resets it per level.
/// </summary>
public static class Enemy
{
public static int count;

public static void Calculate(int delta){
	count = count + delta;
}

public static void Reset(){
	count = 0;
}

}
