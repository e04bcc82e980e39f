/// <summary>
/// Level 13's main tutorial hands (see TutorialHands).
/// </summary>
public class TutorialManagerMain13 : TutorialHands<TutorialManagerMain13>
{
}
