/// <summary>
/// Level 12's main tutorial hands (see TutorialHands).
/// </summary>
public class TutorialManagerMain12 : TutorialHands<TutorialManagerMain12>
{
}
