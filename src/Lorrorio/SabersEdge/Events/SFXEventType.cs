/*
 * Lists sound event kinds: SFX3DSound 0 and SFXNormalSound 1.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum SFXEventType
    {
        SFX3DSound,
        SFXNormalSound
    }
}
