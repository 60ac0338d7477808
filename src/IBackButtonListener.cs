/// <summary>
/// Contract for objects that react to a back button press.
/// </summary>
public interface IBackButtonListener
{
    void OnBackButton();
}
