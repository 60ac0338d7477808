/*
 * Lists regions; None is last at 3, so the default value 0 is Caribbean.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum RegionType
    {
        Caribbean,
        Desert,
        Empire,
        None
    }
}
