/// <summary>
/// What the characters of a fight share: the names of the animations that a sequence of poses plays.
/// </summary>
public static class BaseCharacter
{
	public enum AnimationTypes
	{
		Voc_Greeting,
		Victory,
		Victory_Idle
	}
}
