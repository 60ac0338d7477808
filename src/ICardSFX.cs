/// <summary>
/// Contract for cards that can play their own sound effect.
/// </summary>
public interface ICardSFX
{
    void PlaySFX();
}
