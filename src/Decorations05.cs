/// <summary>
/// Level 5's locked wax strips: strip id 3 and up is slot id - 3 (strips 1 and 2 are free).
/// </summary>
public class Decorations05 : Decorations
{
	public static bool[] Level5Deco;

	protected override bool[] NewLevelDeco ()
	{
		return Level5Deco = new bool[6];
	}
}
