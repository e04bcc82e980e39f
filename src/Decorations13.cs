/// <summary>
/// Level 13's locked items, in the 56 slots of the later levels (seven blocks of eight, as
/// Decorations17): an even wax strip id uses slot id + 35 (id 2: 38) and an even hair dye id + 43
/// (id 2: 46).
/// </summary>
public class Decorations13 : Decorations
{
	public static bool[] Level13Deco;

	protected override bool[] NewLevelDeco ()
	{
		return Level13Deco = new bool[56];
	}
}
