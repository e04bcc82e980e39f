/// <summary>
/// Level 8's eye-shade bar (the canvas child "EyeShadeBar").
/// </summary>
public class EyeShadeBar : MakeUpBar<EyeShadeBar>
{
	public static bool isEyeshadeCompleted;

	public void OnEyeShadeButtons (int id)
	{
		PaintCharacter ("MessyEyes", id);
		isEyeshadeCompleted = true;
	}
}
