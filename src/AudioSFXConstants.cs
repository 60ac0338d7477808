/*
 * Holds the string keys for sounds, grouped by the screen or feature named in the comments; the
 * class has no state or methods, only constants and read-only fields.
 */
using UnityEngine;

public static class AudioSFXConstants{
	// screen combo
	public const string COMBO_FX = "Combo_Fx";
	public const string COMBO_FLAMES = "Combo_Flames";

	// common
	public const string DEFENSE_START = "Defense_Start";

	// tiles
	public const string TILE_FOCUS = "Tile_Focus";
	public const string TILE_SHATTER = "Tile_Shatter";
	public const string TILE_CONSUME_EXOTIC = "Tile_Consume_Exotic";
	public const string TILE_COMBO = "Tile_Combo";
	public const string TILE_CONNECT = "Tile_Connect";
	public const string TILE_CONSUME = "Tile_Consume";
	public const string TILE_CONSUME_0 = "Tile_Consume_0";
	public const string TILE_REINFORCEMENT = "Tile_Reinforcement";
	public const string TILE_EXOTIC = "Tile_Exotic";
	
	/// <summary>
	/// The exotic tile variants below share the Tile_Exotic prefix of TILE_EXOTIC above, each
	/// adding a suffix of its own.
	/// </summary>
	public const string TILE_EXOTIC_HEAL = "Tile_Exotic_Heal";
	public const string TILE_EXOTIC_EXTRA_ACTION = "Tile_Exotic_ExtraAction";
	public const string TILE_EXOTIC_EXTRA_DOUBLOONS = "Tile_Exotic_ExtraDoubloons";
	public const string TILE_EXOTIC_EXTRA_STONES = "Tile_Exotic_ExtraStones";

	// reinforcement
	public const string REINFORCEMENT_JOIN = "Reinforcement_Join";
    // combat end
	public const string VICTORY_INTRO = "Victory_Intro";
	public const string GRID_INTRO_START = "Grid_Intro_Start";
	public const string GRID_INTRO_GEM = "Grid_Intro_Gem";
	public const string GRID_ROTATE = "Grid_Rotate";
	public const string GRID_INTRO_END = "Grid_Intro_End";

	public const string GRID_ACTION = "Grid_Action";


    /// <summary>
    /// CLIP_ID holds "clipId", the same text as the parameter name of
    /// AudioAnimEventComponent.PlaySFX, and sits apart from the grouped sound keys.
    /// </summary>
    public const string CLIP_ID="clipId";

    //Character Sound
    public const string CHARACTER_MOVE_STEPS = "Move_Footsteps";

    //Enemy Sounds
    public const string CHARACTER_HIT_FEMALE = "Hit_female";
    public const string CHARACTER_HIT_MALE = "Hit_male";
    public const string CHARACTER_HIT_BOSS = "Hit_empire_boss";

    public const string SWOOSH = "Swoosh";

	public const string PRE_FIGHT = "Pre_Fight";
    public const string POPUP_TAP = "Tap";
    public const string DAILY_REWARD_STAMP = "Fusion_Completed";
    
    //Progress bar
    public static readonly string[] SFX_UnlockUpgrade = {"SFX_UnlockUpgrade_A", "SFX_UnlockUpgrade_B", "SFX_UnlockUpgrade_C"};

    //Skill Tree
    public static readonly string SFX_Skill_Increase = "SFX_SkillIncrease";

    /// <summary>
    /// From the progress bar keys on, values are static readonly fields instead of const, so they
    /// are read at run time rather than copied into calling code at compile time, and they cannot
    /// be used where C# requires a constant, such as a case label.
    /// </summary>
    public static readonly string PAGE_NEXT_01 = "PageNext_01";
    public static readonly string PAGE_NEXT_02 = "PageNext_02";
}
