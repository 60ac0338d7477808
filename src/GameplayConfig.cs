/*
 * Gameplay tuning values kept as statics, covering grid and deck sizes, group size, timings,
 * health and spacing. MAX_EXOTIC_TILES, GRID_SIZE and the two bool flags are plain statics that
 * can be reassigned at runtime. All the others are readonly and fixed once the class is
 * initialized.
 */
using UnityEngine;

public class GameplayConfig {

    //######################################## Public Attributes #######################################
    public static int MAX_EXOTIC_TILES = 3;
    public static int GRID_SIZE = 6;
    public static readonly int EFFECT_STACK_CAP = 3;
    public static readonly int MIN_GROUP_SIZE = 3;  
    public static readonly int TOTAL_PLAYERS = 2;
    public static readonly int TILE_DECK_SIZE = 50;
    public static readonly float TILE_SIZE = 1.1f;
    public static readonly float BLOCK_SPACING = 0.02f;
    public static readonly float COMMAND_TIME = 1;
    public static readonly float RESET_TIME = .75f;
    public static readonly float FIXED_HEALTH_PTS = 25;
    public static readonly float DEFENSE_LOSS_PER_TURN = .25f;
    public static readonly float ROTATION_TIME_GRID = .66f;
    public static readonly float MAX_SCREEN_SIZE = .01f;
    public static bool LOG_AI_DECISIONS = false;
    public static bool SCALE_DISPLAY = false;
        
}
