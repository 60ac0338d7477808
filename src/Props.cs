/// <summary>
/// Names of the prop and effect prefabs that the pools spawn by name.
/// </summary>
public static class Props
{
    /// <summary>
    /// Each value is its constant's own name, listed in ordinal order of those names, and most
    /// carry the _prefab suffix.
    /// </summary>
    public const string Axe_prefab = "Axe_prefab";
    public const string Barrel_prefab = "Barrel_prefab";
    public const string Bellows_prefab = "Bellows_prefab";
    public const string Bottle_prefab = "Bottle_prefab";
    public const string Bullet_prefab = "Bullet_prefab";
    public const string Cannon_prefab = "Cannon_prefab";
    /// <summary>
    /// The four Combo_Character_FX names lack the _prefab suffix and differ only in their last
    /// part: Continuous, Sparkle, SparkleActivation or Start.
    /// </summary>
    public const string Combo_Character_FX_Continuous = "Combo_Character_FX_Continuous";
    public const string Combo_Character_FX_Sparkle = "Combo_Character_FX_Sparkle";
    public const string Combo_Character_FX_SparkleActivation = "Combo_Character_FX_SparkleActivation";
    public const string Combo_Character_FX_Start = "Combo_Character_FX_Start";
    /// <summary>
    /// Dart_Pistols_prefab and Dart_prefab are two separate prefabs, and the first sorts before the
    /// second because 'P' comes before 'p' in ordinal order.
    /// </summary>
    public const string Dart_Pistols_prefab = "Dart_Pistols_prefab";
    public const string Dart_prefab = "Dart_prefab";
    public const string Flag_prefab = "Flag_prefab";
    public const string Grape_Shot_prefab = "Grape_Shot_prefab";
    public const string Grenade_prefab = "Grenade_prefab";
    public const string Knife_prefab = "Knife_prefab";
    public const string LifeDrain_prefab = "LifeDrain_prefab";
    public const string Mace_prefab = "Mace_prefab";
    public const string Remote_prefab = "Remote_prefab";
    public const string Xenolith_prefab = "Xenolith_prefab";
}
