namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// How an insufficient-funds request ended: Success when the missing amount was made up,
  /// Failure when the player declined or could not pay, Error when the conversion price could not
  /// be obtained.
  /// </summary>
  public enum InsufficientFundsResult
  {
    Success,
    Failure,
    Error
  }
}
