/*
 * Lists gender values, including EmpireBoss and Any; Male is 0 and the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum Gender
    {
        Male,
        Female,
        EmpireBoss,
        Other,
        Any
    }
}
