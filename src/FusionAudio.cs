/// <summary>
/// Holds string identifiers for audio: one bus name and five sound-effect event names, each exposed
/// as a read-only static field.
/// </summary>
public static class FusionAudio
{
    public static readonly string BusLava = "FUSION_LAVA";

    public static readonly string SFX_MaterialAdded = "Fusion_Material_Added";
    public static readonly string SFX_BtnPressed = "Fusion_Button";
    public static readonly string SFX_FX_Clear_Smoke = "Fusion_FX_Clear_Smoke";
    public static readonly string SFX_Completed = "Fusion_Completed";
    public static readonly string SFX_Lava = "Fusion_Lava_Loop";
}
