/*
 * Lists application kinds: None is 0 and the default, then Damage is 1 and Healing is 2.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum ApplicationType
    {
        None,
        Damage,
        Healing
    }
}
