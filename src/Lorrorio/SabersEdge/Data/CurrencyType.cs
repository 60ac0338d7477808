/*
 * Lists three currencies: Doubloons 0, Stones 1 and Energy 2; Doubloons is the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum CurrencyType
    {
        Doubloons,
        Stones,
        Energy
    }

}
