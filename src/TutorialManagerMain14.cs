/// <summary>
/// Level 14's main tutorial hands (see TutorialHands).
/// </summary>
public class TutorialManagerMain14 : TutorialHands<TutorialManagerMain14>
{
}
