/*
 * Lists wielding kinds; None is last at 3, so the default is RightHanded.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum WieldingType
    {
        RightHanded,
        LeftHanded,
        TwoHanded,
        None
    }
}
