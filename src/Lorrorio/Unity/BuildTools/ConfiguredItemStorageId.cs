namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// Where a loader reads a configured item's files from: the copy kept on the device, or the
    /// service that serves the item.
    /// </summary>
    public enum ConfiguredItemStorageId
    {
        Local,
        Remote
    }
}
