/// <summary>
/// Every value is explicit, so stored or compared numbers stay fixed if members are reordered.
/// UpdateSpeeds is 9.
/// </summary>
public enum StageState {
    SceneOpen = 0,      // Nothing has happened yet. Display party and info. Sets to BattleDialogue upon loading/pressing fight button
    BattleDialogue = 1,     //Battle Dialogue screen
    GameStartIntro = 2, //X vs Y screen
    Action = 3,         //Playing an action sequence
    CameraIntro = 4,    //Camera intro
    CameraOutro = 5,    //Camera outro
    Idle = 6,           //State between actions. Just check for online device tilt
    Standby = 7,        //Disable on-screen accessibility. DIsables everything except dragging cards.
    GameOver = 8,       //Game Over, see if victory or defeat
    UpdateSpeeds = 9
}
