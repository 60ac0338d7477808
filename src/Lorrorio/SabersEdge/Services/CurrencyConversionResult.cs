using Lorrorio.SabersEdge.Debugging;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services.JsonSchema;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a currency conversion; NotEnoughStones is kept apart from a general failure.
    /// </summary>
    public enum CurrencyConversionResult
    {
        Error,
        Failure,
        Success,
        NotEnoughStones
    }
}
