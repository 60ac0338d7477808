/// <summary>
/// Scene names used for loading; TransitionManager loads EmptyScene before each target scene and
/// the main game scene for encounters, so renaming a scene asset requires changing its string here.
/// </summary>
public static class Scene
{
    public static readonly string AudioScene = "Scn_Audio";
    public static readonly string MainGameScene = "Scn_MainGame";
    public static readonly string WorldGameScene = "Scn_WorldMap";
    public static readonly string WorldLoaderScene = "Scn_WorldMapLoader";
    public static readonly string LoginScene = "Scn_Login";
    public static readonly string GatchaIntroScene = "Scn_Gatcha_Intro";
    public static readonly string GatchaPremiumScene = "Scn_Gatcha_Premium";
    public static readonly string GatchaRegularScene = "Scn_Gatcha_Regular";
    public static readonly string EmptyScene = "Scn_Empty";
}
