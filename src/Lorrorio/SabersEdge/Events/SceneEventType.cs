
/*
 * Lists scene event kinds: five application lifecycle values 0 to 4, then SceneOpen 5, SceneClose
 * 6 and DataLoaded 7.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum SceneEventType
    {
        ApplicationPause,
        ApplicationResume,
        ApplicationFocused,
        ApplicationUnfocused,
        ApplicationQuit,

        SceneOpen,
        SceneClose,

        DataLoaded
    }
}
