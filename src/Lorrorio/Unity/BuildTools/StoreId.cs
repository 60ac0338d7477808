namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// The store the build is made for.
    /// </summary>
    public enum StoreId
    {
        GooglePlay,
        Amazon,
        iOS
    }
}
