/*
 * Lists data service outcomes; Success is 0, so an unset result reads as Success.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public enum DataServiceResult
    {
        Success,
        Failure
    }
}
