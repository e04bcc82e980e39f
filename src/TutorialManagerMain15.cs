/// <summary>
/// Level 15's main tutorial hands (see TutorialHands).
/// </summary>
public class TutorialManagerMain15 : TutorialHands<TutorialManagerMain15>
{
}
