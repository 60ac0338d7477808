/*
 * Lists comparison operators; Greater is 0 and the default, and there is no equality member.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum OperatorType
    {
        Greater,
        GreaterOrEqual,
        Lower,
        LowerOrEqual
    }
}
