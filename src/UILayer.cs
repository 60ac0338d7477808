/// <summary>
/// Constant layer-name strings; a field's text can differ from its field name, as UI2D holds "2DUI"
/// and NGUI holds "ngui".
/// </summary>
public static class UILayer
{
    public const string Default = "Default";
    public const string Prefight3D = "PreFight3D";
    public const string Tooltipable = "Tooltipable";
    public const string Puzzle = "Puzzle";
    public const string Tactical = "Tactical";
    public const string UI2D = "2DUI";
    public const string NGUI = "ngui";
    public const string CharacterUnlockScreenUI = "CharacterUnlockScreenUI";
}
