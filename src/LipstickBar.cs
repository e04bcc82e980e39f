/// <summary>
/// The lipstick bar inside level 8's MakeUp view.
/// </summary>
public class LipstickBar : MakeUpBar<LipstickBar>
{
	public static bool isLipstickCompleted;

	public void OnLipstickButtons (int id)
	{
		PaintCharacter ("Lips", id);
		isLipstickCompleted = true;
	}
}
