namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Kind of in-app purchase item.
    /// </summary>
    public enum IAPType
    {
        CoinPack,
        StonePack,
        Subscription,
        Promotion,
        /// <summary>
        /// No particular kind: the store lists it with the currency packs.
        /// </summary>
        None
    }

 
}
