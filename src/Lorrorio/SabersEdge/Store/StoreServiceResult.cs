namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// Outcome of a store request. Succeeded is the default value: a result info that only sets
  /// its reward item reports success.
  /// </summary>
  public enum StoreServiceResult
  {
    Succeeded = 0,
    UserCancelled,
    ServiceError,
    ValidationError,
    ValidationFailed
  }
}
