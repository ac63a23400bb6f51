/// <summary>
/// Block state of the C# side, cleared together with Score's by Score.Unblock.
/// </summary>
public static class CScore
{
public static bool blocked;

public static void Unblock(){
	blocked = false;
}

}
