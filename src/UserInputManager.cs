/// <summary>
/// Locks the player's input on the fight's tactical grid, as while the server answers at the end of
/// a fight. The lock stays until it is lifted, and reaches the grid's input ("Grid") when the scene
/// has one.
/// </summary>
public class UserInputManager : SingletonBehaviour<UserInputManager>
{
    private bool _tacticalGridInputIsLocked;

    public bool TacticalGridInputIsLocked
    {
        get { return _tacticalGridInputIsLocked; }
        set
        {
            _tacticalGridInputIsLocked = value;

            InGameInputs gridInputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
            if (gridInputs != null)
            {
                gridInputs.BlockInputs(value);
            }
        }
    }
}
