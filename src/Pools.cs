/// <summary>
/// Names of the spawn pools (PoolManager.Pools[...]).
/// </summary>
public static class Pools
{
    /// <summary>
    /// Each value repeats its constant's own name, in alphabetical order; the four VFX pools are
    /// told apart by the word after the VFX prefix.
    /// </summary>
    public const string InGameUI = "InGameUI";
    public const string Music = "Music";
    public const string Prop = "Prop";
    public const string Store = "Store";
    public const string VFXAttack = "VFXAttack";
    public const string VFXHit = "VFXHit";
    public const string VFXReinforcement = "VFXReinforcement";
    public const string VFXSpecial = "VFXSpecial";
    public const string WorldUI = "WorldUI";
}
