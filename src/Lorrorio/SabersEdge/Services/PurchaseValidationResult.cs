namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a purchase validation; Error means the purchase could not be sent for validation.
    /// </summary>
    public enum PurchaseValidationResult
    {
        Error,
        Failure,
        Success
    }
}
