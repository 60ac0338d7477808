namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// An entry of the store's promotions tab; the store opens on that tab only while one of them
  /// can be bought.
  /// </summary>
  public interface IPromotionTabItemView
  {
    bool IsPurchasable { get; }
  }
}
