/*
 * Lists currency conversion outcomes; Error is 0 and the default, and NotEnoughStones is a
 * separate case at 3.
 */
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.SabersEdge.Services
{
    public enum CurrencyConversionResult
    {
        Error,
        Failure,
        Success,
        NotEnoughStones
    }
}
