/// <summary>
/// Level 8's locked items: the hair-spray jars 3 to 8 are slots 16 to 21 and the blush-ons 3 to 8
/// slots 22 to 27.
/// </summary>
public class Decorations08 : Decorations
{
	public static bool[] Level8Deco;

	protected override bool[] NewLevelDeco ()
	{
		return Level8Deco = new bool[28];
	}
}
