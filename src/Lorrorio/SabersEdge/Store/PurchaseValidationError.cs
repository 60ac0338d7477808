namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// Error codes of a failed real-money purchase, shown to the player in the purchase error
  /// popup. The two validation codes are those the validation service answers with (409, 422).
  /// </summary>
  public enum PurchaseValidationError
  {
    InvalidParameter = 1,
    PurchaseFailed = 2,
    UnknownResult = 3,
    CloudSaveFailed = 4,
    ConsumptionFailed = 5,
    UnknownItemId = 6,
    ValidationError = 409,
    ValidationFailed = 422
  }
}
